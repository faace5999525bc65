// Replacement for DOTween's chaining API (DG.Tweening TweenSettingsExtensions and TweenExtensions), written for this project.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>Waits before the tween starts; its start values are read when the delay is over. Not repeated by loops.</summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }

        /// <summary>-1 loops for ever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        /// <summary>The end value is added to the start value (for From tweens, to the current value).</summary>
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        {
            t.isRelative = isRelative;
            if (t is Tweener tweener && tweener.isFrom && !tweener.started) tweener.ApplyFrom();
            return t;
        }

        /// <summary>With true the tween runs on unscaled time, so Time.timeScale does not slow it.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        /// <summary>Plays from the given value back to the current one; the target jumps to the from value now.</summary>
        public static T From<T>(this T t, bool isRelative = false) where T : Tweener
        {
            if (!t.active || t.started) return t;
            t.isFrom = true;
            if (isRelative) t.isRelative = true;
            t.ApplyFrom();
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onKill = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.AppendTween(t);
            return s;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween for good; with complete, it is first sent to its end (not endless loops) and OnComplete runs.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active || t.isSequenced) return;
            if (complete) t.DoComplete();
            t.DoKill();
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t.active && !t.isSequenced) t.isPlaying = true;
            return t;
        }
    }
}
