// Replacement for DOTween's static DOTween class (DG.Tweening): holds the live tweens, kills them by id or target,
// and advances them from the engine's frame loop (Step).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            tweens.Add(tween);
        }

        public static int Kill(object id, bool complete = false)
        {
            return Kill(t => Equals(t.id, id), complete);
        }

        internal static int Kill(Func<Tweener, bool> match, bool complete)
        {
            int count = 0;
            foreach (Tweener t in tweens.ToArray())
            {
                if (!t.killed && match(t))
                {
                    if (complete && t.target != null)
                    {
                        t.Complete();
                    }
                    t.killed = true;
                    count++;
                }
            }
            tweens.RemoveAll(t => t.killed);
            return count;
        }

        // Called by the frame loop: after each fixed step (isFixedStep true) and once per frame (false).
        public static void Step(float deltaTime, float unscaledDeltaTime, bool isFixedStep)
        {
            foreach (Tweener t in tweens.ToArray())
            {
                if (t.fixedUpdate != isFixedStep)
                {
                    continue;
                }
                try
                {
                    if (!t.Advance(t.unscaled ? unscaledDeltaTime : deltaTime))
                    {
                        t.killed = true;
                    }
                }
                catch (Exception e)
                {
                    t.killed = true;
                    Debug.LogException(e);
                }
            }
            tweens.RemoveAll(t => t.killed);
        }
    }
}
