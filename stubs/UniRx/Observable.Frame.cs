// Replacement for UniRx (Observable's frame and game-time sources), written for this project.
using System;
using System.Collections.Generic;
using UnityEngine;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    /// <summary>
    /// The sources run on the engine stand-in's frame loop. Each one starts counting on the frame after the one it was
    /// subscribed in; Timer and Interval count game time (Time.deltaTime, scaled by timeScale).
    /// </summary>
    public static partial class Observable
    {
        /// <summary>The number of frames since subscription, once per frame after the MonoBehaviours' Update.</summary>
        public static IObservable<long> EveryUpdate() => EveryFrame(FramePhase.Update);

        /// <summary>The number of frames since subscription, once per frame after the MonoBehaviours' LateUpdate.</summary>
        public static IObservable<long> EveryLateUpdate() => EveryFrame(FramePhase.LateUpdate);

        /// <summary>The number of frames since subscription, once per frame at its end.</summary>
        public static IObservable<long> EveryEndOfFrame() => EveryFrame(FramePhase.EndOfFrame);

        /// <summary>One Unit on the next frame, then completion.</summary>
        public static IObservable<Unit> NextFrame() =>
            Rx.Create<Unit>(observer =>
            {
                var subscribedFrame = Time.frameCount;
                return FrameLoop.Add(FramePhase.Update, () =>
                {
                    if (Time.frameCount <= subscribedFrame) return true;
                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                    return false;
                });
            });

        /// <summary>0 once <paramref name="dueTime"/> of game time has passed, then completion.</summary>
        public static IObservable<long> Timer(TimeSpan dueTime) =>
            Rx.Create<long>(observer =>
            {
                var clock = new GameClock();
                return FrameLoop.Add(FramePhase.Update, () =>
                {
                    if (!clock.Tick() || !clock.Reached(dueTime.TotalSeconds)) return true;
                    observer.OnNext(0L);
                    observer.OnCompleted();
                    return false;
                });
            });

        /// <summary>0, 1, 2, … each time <paramref name="period"/> of game time has passed (at most once a frame).</summary>
        public static IObservable<long> Interval(TimeSpan period) =>
            Rx.Create<long>(observer =>
            {
                var clock = new GameClock();
                var count = 0L;
                return FrameLoop.Add(FramePhase.Update, () =>
                {
                    if (!clock.Tick() || !clock.Reached(period.TotalSeconds * (count + 1))) return true;
                    observer.OnNext(count++);
                    return true;
                });
            });

        static IObservable<long> EveryFrame(FramePhase phase) =>
            Rx.Create<long>(observer =>
            {
                var subscribedFrame = Time.frameCount;
                var count = 0L;
                return FrameLoop.Add(phase, () =>
                {
                    if (Time.frameCount > subscribedFrame) observer.OnNext(count++);
                    return true;
                });
            });

        /// <summary>Game time since subscription, summed from Time.deltaTime over the frames after the subscription frame.</summary>
        sealed class GameClock
        {
            readonly int subscribedFrame = Time.frameCount;
            int lastFrame = Time.frameCount;
            double elapsed;

            /// <summary>Adds this frame's delta once; false on the subscription frame.</summary>
            public bool Tick()
            {
                if (Time.frameCount <= subscribedFrame) return false;
                if (Time.frameCount != lastFrame)
                {
                    lastFrame = Time.frameCount;
                    elapsed += Time.deltaTime;
                }
                return true;
            }

            // A small tolerance, so that 60 steps of 1/60 s make one second despite float rounding.
            public bool Reached(double seconds) => elapsed + 1e-5 >= seconds;
        }
    }

    public static class ObserveExtensions
    {
        /// <summary>
        /// The selected value now, then each time it differs from the last one, polled once a frame. Completes when the
        /// source is a UnityEngine.Object that has been destroyed.
        /// </summary>
        public static IObservable<TProperty> ObserveEveryValueChanged<TSource, TProperty>(this TSource source, Func<TSource, TProperty> propertySelector)
            where TSource : class =>
            Rx.Create<TProperty>(observer =>
            {
                var unityObject = source as UnityEngine.Object;
                var isUnityObject = !ReferenceEquals(unityObject, null);
                if (source == null || (isUnityObject && unityObject == null))
                {
                    observer.OnCompleted();
                    return Disposable.Empty;
                }
                var comparer = EqualityComparer<TProperty>.Default;
                var current = propertySelector(source);
                observer.OnNext(current);
                var subscribedFrame = Time.frameCount;
                return FrameLoop.Add(FramePhase.Update, () =>
                {
                    if (Time.frameCount <= subscribedFrame) return true;
                    if (isUnityObject && unityObject == null)
                    {
                        observer.OnCompleted();
                        return false;
                    }
                    var next = propertySelector(source);
                    if (comparer.Equals(current, next)) return true;
                    current = next;
                    observer.OnNext(next);
                    return true;
                });
            });
    }
}
