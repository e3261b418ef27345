// Replacement for DOTween's Transform shortcuts (DG.Tweening.ShortcutExtensions): DOMove, DOLocalMove, DOScale,
// DOLocalRotate, DOShakePosition, DOPath and DOKill, each making a Tweener that DOTween.Step advances.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static System.Random shakeRandom = new System.Random(1);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () => target.position, v => target.position = v, s => Line(s, endValue));
        }

        /// <summary>
        /// snapping is ignored here, so the position is never rounded to whole numbers, unlike
        /// DOTween, which does that when snapping is true.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () => target.localPosition, v => target.localPosition = v, s => Line(s, endValue));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () => target.localScale, v => target.localScale = v, s => Line(s, new Vector3(endValue, endValue, endValue)));
        }

        // RotateMode.Fast: each axis turns the shortest way to the target angle.
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return new Tweener(target, duration, () => target.localEulerAngles, v => target.localRotation = Quaternion.Euler(v),
                s => Line(s, s + new Vector3(Turn(s.x, endValue.x), Turn(s.y, endValue.y), Turn(s.z, endValue.z))));
        }

        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping)
        {
            return target.DOShakePosition(duration, new Vector3(strength, strength, strength), vibrato, randomness, snapping);
        }

        // Shakes the local position vibrato times a second, weaker each time, and ends where it began.
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato, float randomness, bool snapping)
        {
            // randomness and snapping are ignored here, and offsets come from a generator with a
            // fixed seed, so each start of the program gives the same shakes, unlike DOTween,
            // which uses both and Unity's random numbers.
            int count = Mathf.Max(2, Mathf.RoundToInt(vibrato * duration));
            return new Tweener(target, duration, () => target.localPosition, v => target.localPosition = v, s =>
            {
                Vector3[] offsets = new Vector3[count + 1];
                for (int i = 1; i < count; i++)
                {
                    float fade = 1f - (float)i / count;
                    offsets[i] = new Vector3(strength.x * Spread(), strength.y * Spread(), strength.z * Spread()) * fade;
                }
                return e =>
                {
                    float f = Mathf.Clamp01(e) * count;
                    int i = Mathf.Min(count - 1, (int)f);
                    return s + Vector3.Lerp(offsets[i], offsets[i + 1], f - i);
                };
            }).SetEase(Ease.Linear);
        }

        // Follows a Catmull-Rom curve from the current position through the points, at even speed along the chords.
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution, Color gizmoColor)
        {
            // pathType, pathMode, resolution and gizmoColor are ignored here, unlike DOTween,
            // which samples the curve at that resolution and draws the path in that colour in the
            // editor.
            return new Tweener(target, duration, () => target.position, v => target.position = v, s => PathCurve(s, path));
        }

        public static int DOKill(this Transform target, bool complete = false)
        {
            return DOTween.Kill(t => ReferenceEquals(t.target, target), complete);
        }

        static Func<float, Vector3> Line(Vector3 from, Vector3 to)
        {
            return e => from + (to - from) * e;
        }

        static float Turn(float from, float to)
        {
            return ((to - from) % 360f + 540f) % 360f - 180f;
        }

        static float Spread()
        {
            return (float)(shakeRandom.NextDouble() * 2.0 - 1.0);
        }

        static Func<float, Vector3> PathCurve(Vector3 start, Vector3[] path)
        {
            Vector3[] p = new Vector3[path.Length + 1];
            p[0] = start;
            Array.Copy(path, 0, p, 1, path.Length);
            float total = 0f;
            for (int i = 0; i + 1 < p.Length; i++)
            {
                total += Vector3.Distance(p[i], p[i + 1]);
            }
            return e =>
            {
                if (total <= 0f)
                {
                    return p[p.Length - 1];
                }
                float d = Mathf.Clamp01(e) * total;
                int i = 0;
                float len = Vector3.Distance(p[0], p[1]);
                while (d > len && i + 2 < p.Length)
                {
                    d -= len;
                    i++;
                    len = Vector3.Distance(p[i], p[i + 1]);
                }
                float u = len > 0f ? Mathf.Clamp01(d / len) : 1f;
                Vector3 a = p[Mathf.Max(0, i - 1)], b = p[i], c = p[i + 1], n = p[Mathf.Min(p.Length - 1, i + 2)];
                return 0.5f * (2f * b + (c - a) * u + (2f * a - 5f * b + 4f * c - n) * (u * u) + (3f * b - a - 3f * c + n) * (u * u * u));
            };
        }
    }
}
