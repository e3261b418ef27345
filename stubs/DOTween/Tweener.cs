// Replacement for DOTween's Tweener (DG.Tweening): one tween of a Transform value (position, scale, rotation, shake
// or path) over time, with ease, delay, loops, id and callbacks, advanced by DOTween.Step.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener
    {
        internal Transform target;
        internal object id;
        internal bool fixedUpdate;
        internal bool unscaled;
        internal bool killed;
        float duration;
        float delay;
        float elapsed;
        int loops = 1;
        int completedLoops;
        LoopType loopType = LoopType.Restart;
        Ease ease = Ease.OutQuad;
        bool autoKill = true;
        bool finished;
        bool lookAt;
        float lookAhead;
        Action onComplete;
        Action onUpdate;
        Func<Vector3> getter;
        Action<Vector3> setter;
        Func<Vector3, Func<float, Vector3>> build;
        Func<float, Vector3> curve;

        internal Tweener(Transform target, float duration, Func<Vector3> getter, Action<Vector3> setter, Func<Vector3, Func<float, Vector3>> build)
        {
            this.target = target;
            this.duration = duration;
            this.getter = getter;
            this.setter = setter;
            this.build = build;
            DOTween.Add(this);
        }

        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
        public Tweener SetId(object id) { this.id = id; return this; }
        public Tweener SetUpdate(bool isIndependentUpdate) { unscaled = isIndependentUpdate; return this; }
        public Tweener SetUpdate(UpdateType updateType) { fixedUpdate = updateType == UpdateType.Fixed; return this; }
        public Tweener SetDelay(float delay) { this.delay = delay; return this; }
        public Tweener SetAutoKill(bool autoKillOnCompletion) { autoKill = autoKillOnCompletion; return this; }
        public Tweener OnComplete(Action action) { onComplete = action; return this; }
        public Tweener OnUpdate(Action action) { onUpdate = action; return this; }

        public Tweener SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops == 0 ? 1 : loops;
            this.loopType = loopType;
            return this;
        }

        // The target turns to face the point lookAhead further along the path (path tweens only).
        public Tweener SetLookAt(float lookAhead, Vector3? forwardDirection, Vector3? up)
        {
            // forwardDirection and up are ignored here: the target's forward axis turns along the
            // path with world up, unlike DOTween, which uses them when they are given.
            lookAt = true;
            this.lookAhead = lookAhead;
            return this;
        }

        // Returns false once the tween is done and can leave DOTween's list.
        internal bool Advance(float deltaTime)
        {
            if (killed || target == null)
            {
                return false;
            }
            if (finished)
            {
                return !autoKill;
            }
            if (delay > 0f)
            {
                delay -= deltaTime;
                if (delay > 0f)
                {
                    return true;
                }
                deltaTime = -delay;
                delay = 0f;
            }
            Begin();
            elapsed += deltaTime;
            while (elapsed >= duration)
            {
                if (duration <= 0f || (loops > 0 && completedLoops + 1 >= loops))
                {
                    Complete();
                    return !autoKill;
                }
                elapsed -= duration;
                completedLoops++;
            }
            Apply(elapsed / duration);
            Call(onUpdate);
            return true;
        }

        // Jumps to the end of the last loop (or of the current one when looping forever), then calls back.
        internal void Complete()
        {
            if (finished)
            {
                return;
            }
            Begin();
            if (loops > 0)
            {
                completedLoops = loops - 1;
            }
            Apply(1f);
            finished = true;
            Call(onUpdate);
            Call(onComplete);
        }

        void Begin()
        {
            if (curve == null)
            {
                curve = build(getter());
            }
        }

        void Apply(float t)
        {
            if (loopType == LoopType.Yoyo && completedLoops % 2 == 1)
            {
                t = 1f - t;
            }
            float e = Evaluate(ease, t);
            Vector3 value = curve(e);
            if (loopType == LoopType.Incremental)
            {
                value += (curve(1f) - curve(0f)) * completedLoops;
            }
            setter(value);
            if (lookAt)
            {
                Vector3 ahead = curve(Mathf.Min(1f, e + lookAhead)) - curve(e);
                if (ahead == Vector3.zero)
                {
                    ahead = curve(e) - curve(Mathf.Max(0f, e - lookAhead));
                }
                if (ahead != Vector3.zero)
                {
                    target.rotation = Quaternion.LookRotation(ahead);
                }
            }
        }

        static void Call(Action action)
        {
            if (action == null)
            {
                return;
            }
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InExpo:
                    return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
                case Ease.OutBack:
                    t -= 1f;
                    return t * t * (2.70158f * t + 1.70158f) + 1f;
                case Ease.InOutElastic:
                    if (t <= 0f || t >= 1f)
                    {
                        return t;
                    }
                    const float p = 0.45f;
                    float w = (t * 2f - 1f - p / 4f) * 2f * Mathf.PI / p;
                    return t < 0.5f ? -0.5f * Mathf.Pow(2f, 10f * (t * 2f - 1f)) * Mathf.Sin(w)
                        : 0.5f * Mathf.Pow(2f, -10f * (t * 2f - 1f)) * Mathf.Sin(w) + 1f;
                default:
                    return -t * (t - 2f);
            }
        }
    }
}
