// Replacement for DOTween's tween manager and the DOTween static class (DG.Tweening), written for this project.
// The tweens are stepped once per frame from the engine stand-in's EngineLoop.Updating.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static TweenManager()
        {
            EngineLoop.Updating += Update;
            EngineLoop.Resetting += tweens.Clear;
        }

        internal static void Add(Tween tween) => tweens.Add(tween);

        static void Update()
        {
            foreach (var t in tweens.ToList())
            {
                if (!t.active || t.isSequenced) continue;
                t.Step(t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
            }
            tweens.RemoveAll(t => !t.active || t.isSequenced);
        }

        /// <summary>Kills the running top-level tweens of a target, completing them first if asked; returns how many.</summary>
        internal static int KillTarget(object target, bool complete)
        {
            var matching = tweens.Where(t => t.active && !t.isSequenced && ReferenceEquals(t.target, target)).ToList();
            foreach (var t in matching)
            {
                if (complete) t.DoComplete();
                t.DoKill();
            }
            return matching.Count;
        }
    }

    public static class DOTween
    {
        /// <summary>Tweens a float value reached through a getter and a setter.</summary>
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            new ValueTweener<float>(getter, setter, endValue, duration, (a, b) => a + b, (a, b, t) => a + (b - a) * t);

        /// <summary>A new empty sequence; it plays when it has been filled, from the next frame.</summary>
        public static Sequence Sequence() => new Sequence();
    }
}
