// Replacement for UniTask v1 (the shared core of UniRx.Async), written for this project.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using UnityEngine;

namespace UniRx.Async.Internal
{
    /// <summary>The result type of a UniTask that has none.</summary>
    internal struct Nothing
    {
    }

    /// <summary>
    /// The state behind a UniTask: pending, then succeeded or faulted once. Continuations run when it completes, inline on
    /// the frame loop's thread, or posted to the frame loop's SynchronizationContext when it completes elsewhere.
    /// </summary>
    internal sealed class Promise<T>
    {
        List<Action> continuations;
        ExceptionDispatchInfo error;
        T result;

        public bool IsCompleted { get; private set; }

        public static Promise<T> FromResult(T value) => new Promise<T> { IsCompleted = true, result = value };

        public static Promise<T> FromException(Exception e) =>
            new Promise<T> { IsCompleted = true, error = ExceptionDispatchInfo.Capture(e) };

        public void SetResult(T value)
        {
            if (IsCompleted) return;
            result = value;
            Complete();
        }

        public void SetException(Exception e)
        {
            if (IsCompleted) return;
            error = ExceptionDispatchInfo.Capture(e);
            // Nobody awaits this task yet: report the error as UniTask's unhandled-exception handler does.
            if (continuations == null && !(e is OperationCanceledException)) Debug.LogException(e);
            Complete();
        }

        public T GetResult()
        {
            if (!IsCompleted) throw new InvalidOperationException("The UniTask has not completed yet.");
            error?.Throw();
            return result;
        }

        public void OnCompleted(Action continuation)
        {
            if (IsCompleted)
            {
                Run(continuation);
                return;
            }
            (continuations ??= new List<Action>()).Add(continuation);
        }

        void Complete()
        {
            IsCompleted = true;
            var list = continuations;
            continuations = null;
            if (list == null) return;
            foreach (var c in list) Run(c);
        }

        static void Run(Action continuation)
        {
            if (SynchronizationContext.Current == EngineLoop.Context) continuation();
            else EngineLoop.Context.Post(_ => continuation(), null);
        }
    }

    /// <summary>The shared part of the async method builders: a promise created on the first await that does not complete at once.</summary>
    internal struct BuilderCore<T>
    {
        Promise<T> promise;
        bool completed;
        T result;
        Exception error;

        public Promise<T> Task
        {
            get
            {
                if (promise != null) return promise;
                if (error != null) return promise = Promise<T>.FromException(error);
                if (completed) return promise = Promise<T>.FromResult(result);
                return promise = new Promise<T>();
            }
        }

        public void SetResult(T value)
        {
            if (promise != null) promise.SetResult(value);
            else
            {
                completed = true;
                result = value;
            }
        }

        public void SetException(Exception e)
        {
            if (promise != null) promise.SetException(e);
            else error = e;
        }

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion
            where TStateMachine : IAsyncStateMachine
        {
            // Create the promise before the state machine is copied into its box, so both copies share it.
            promise ??= new Promise<T>();
            awaiter.OnCompleted(StateMachineBox<TStateMachine>.MoveNextOf(stateMachine));
        }

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion
            where TStateMachine : IAsyncStateMachine
        {
            promise ??= new Promise<T>();
            awaiter.UnsafeOnCompleted(StateMachineBox<TStateMachine>.MoveNextOf(stateMachine));
        }
    }

    internal sealed class StateMachineBox<TStateMachine> where TStateMachine : IAsyncStateMachine
    {
        TStateMachine stateMachine;

        public static Action MoveNextOf(TStateMachine stateMachine)
        {
            var box = new StateMachineBox<TStateMachine> { stateMachine = stateMachine };
            return box.MoveNext;
        }

        void MoveNext() => stateMachine.MoveNext();
    }

    /// <summary>The frame-loop waits behind UniTask's static methods, polled on EngineLoop's Updating (or later) pass.</summary>
    internal static class Waits
    {
        public static Promise<Nothing> Poll(FramePhase phase, Func<bool> done)
        {
            var promise = new Promise<Nothing>();
            FrameLoop.Add(phase, () =>
            {
                bool finished;
                try
                {
                    finished = done();
                }
                catch (Exception e)
                {
                    promise.SetException(e);
                    return false;
                }
                if (!finished) return true;
                promise.SetResult(default);
                return false;
            });
            return promise;
        }

        public static Promise<Nothing> WaitUntil(Func<bool> predicate, FramePhase phase) => Poll(phase, predicate);

        /// <summary>Completes on the <paramref name="frames"/>-th frame after this one (at least the next one).</summary>
        public static Promise<Nothing> DelayFrame(int frames, FramePhase phase)
        {
            var target = Time.frameCount + Math.Max(1, frames);
            return Poll(phase, () => Time.frameCount >= target);
        }
    }
}
