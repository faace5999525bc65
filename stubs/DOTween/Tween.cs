// Replacement for DOTween's Tween, Tweener and their delegates (DG.Tweening), written for this project.
// A tween plays over the engine stand-in's frames: TweenManager steps it from EngineLoop.Updating.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>A tween or a sequence. Its settings are made through the extension methods (SetEase, SetDelay, ...).</summary>
    public abstract class Tween
    {
        internal object target;
        internal float delay;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool isRelative;
        internal bool isIndependentUpdate;
        internal bool autoKill = true;
        internal TweenCallback onStart;
        internal TweenCallback onComplete;
        internal TweenCallback onKill;

        internal bool active = true;
        internal bool isPlaying = true;
        internal bool isSequenced;
        internal bool started;
        internal bool completed;
        internal float position;
        float delayElapsed;

        internal Tween()
        {
            TweenManager.Add(this);
        }

        /// <summary>The number of loops played; -1 (endless) counts as one inside a sequence.</summary>
        internal int LoopCount
        {
            get
            {
                if (loops < 0) return isSequenced || duration <= 0f ? 1 : -1;
                return Math.Max(loops, 1);
            }
        }

        /// <summary>The time the tween plays over all its loops, delay excluded.</summary>
        internal float FullDuration => LoopCount < 0 ? float.PositiveInfinity : duration * LoopCount;

        /// <summary>The time the tween takes inside a sequence, its delay included.</summary>
        internal float NestedSpan => delay + duration * (loops < 0 ? 1 : Math.Max(loops, 1));

        /// <summary>Captures the start values, when the tween starts after its delay.</summary>
        internal abstract void OnStartup();

        /// <summary>Puts the target where the tween is at the given played time.</summary>
        internal abstract void Render(float playedTime);

        internal virtual void OnKilled()
        {
        }

        /// <summary>Advances a top-level tween by one frame's time.</summary>
        internal void Step(float dt)
        {
            if (!active || !isPlaying) return;
            if (target is UnityEngine.Object unityTarget && unityTarget == null)
            {
                DoKill();
                return;
            }
            if (delayElapsed < delay)
            {
                delayElapsed += dt;
                if (delayElapsed < delay) return;
                dt = delayElapsed - delay;
            }
            if (!started)
            {
                Startup();
                if (!active) return;
            }
            GotoPosition(position + dt);
        }

        internal void Startup()
        {
            started = true;
            if (!Safe(OnStartup)) return;
            Invoke(onStart);
        }

        internal void GotoPosition(float playedTime)
        {
            var full = FullDuration;
            if (playedTime > full) playedTime = full;
            position = playedTime;
            if (!Safe(() => Render(playedTime)) || !active) return;
            if (playedTime >= full && !completed)
            {
                completed = true;
                Invoke(onComplete);
                if (active && autoKill && !isSequenced) DoKill();
            }
        }

        /// <summary>Moves a tween nested in a sequence to the given time since its place in the sequence.</summary>
        internal void GotoNested(float sinceInsert)
        {
            if (!active) return;
            var t = sinceInsert - delay;
            if (t < 0f)
            {
                if (!started) return;
                t = 0f;
            }
            if (!started)
            {
                Startup();
                if (!active) return;
            }
            if (t < FullDuration) completed = false;
            GotoPosition(t);
        }

        /// <summary>Sends the tween to its end (no effect on endless loops), calling OnComplete.</summary>
        internal void DoComplete()
        {
            if (!active || LoopCount < 0) return;
            delayElapsed = delay;
            if (!started)
            {
                Startup();
                if (!active) return;
            }
            GotoPosition(FullDuration);
        }

        internal void DoKill()
        {
            if (!active) return;
            active = false;
            isPlaying = false;
            OnKilled();
            Invoke(onKill);
        }

        /// <summary>Puts the target back to the start and clears the progress.</summary>
        internal virtual void Rewind()
        {
            if (started) Safe(() => Render(0f));
            position = 0f;
            completed = false;
        }

        internal void DoRestart()
        {
            if (!active) return;
            Rewind();
            delayElapsed = 0f;
            isPlaying = true;
        }

        /// <summary>The loop index and the time fraction inside it for a played time.</summary>
        internal void LoopAt(float playedTime, out int loop, out float fraction)
        {
            var count = LoopCount;
            if (duration <= 0f)
            {
                loop = Math.Max(count - 1, 0);
                fraction = 1f;
                return;
            }
            if (count > 0 && playedTime >= duration * count)
            {
                loop = count - 1;
                fraction = 1f;
                return;
            }
            loop = (int) Math.Floor(playedTime / duration);
            fraction = Mathf.Clamp01((playedTime - loop * duration) / duration);
        }

        /// <summary>Runs the tween's own work; an error kills the tween, as DOTween's safe mode does.</summary>
        bool Safe(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception e)
            {
                Debug.LogWarning("DOTween: a tween was killed after an error: " + e);
                DoKill();
                return false;
            }
        }

        internal static void Invoke(TweenCallback callback)
        {
            if (callback == null) return;
            try
            {
                callback();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    /// <summary>A tween that moves one value from its start to its end.</summary>
    public abstract class Tweener : Tween
    {
        internal bool isFrom;

        /// <summary>Makes the tween run from the end value to the current one, setting the target there now.</summary>
        internal abstract void ApplyFrom();

        /// <summary>Sets the value for a progress: 0 is the start, 1 the end, above 1 further loops (incremental).</summary>
        internal abstract void Apply(float progress);

        internal override void Render(float playedTime)
        {
            LoopAt(playedTime, out var loop, out var fraction);
            var backwards = loopType == LoopType.Yoyo && loop % 2 == 1;
            var eased = EaseCurves.Evaluate(ease, backwards ? 1f - fraction : fraction);
            Apply(loopType == LoopType.Incremental ? loop + eased : eased);
        }
    }

    /// <summary>A tweener over a getter and setter, for the value types that can be added and interpolated.</summary>
    internal sealed class ValueTweener<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly T endValue;
        readonly Func<T, T, T> add;
        readonly Func<T, T, float, T> lerp;
        internal Func<T, T> snap;
        T start;
        T end;
        bool fromSet;

        internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            Func<T, T, T> add, Func<T, T, float, T> lerp)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.add = add;
            this.lerp = lerp;
        }

        internal override void OnStartup()
        {
            if (fromSet) return;
            start = getter();
            end = isRelative ? add(start, endValue) : endValue;
        }

        internal override void ApplyFrom()
        {
            var current = fromSet ? end : getter();
            start = isRelative ? add(current, endValue) : endValue;
            end = current;
            fromSet = true;
            Set(start);
        }

        internal override void Apply(float progress)
        {
            if (progress == 0f) Set(start);
            else if (progress == 1f) Set(end);
            else Set(lerp(start, end, progress));
        }

        void Set(T value) => setter(snap == null ? value : snap(value));
    }
}
