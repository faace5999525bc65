// Replacement for UniTask v1 (UniRx.Async: UniTask, UniTask<T>, PlayerLoopTiming and the frame-loop waits), written for this project.
using System;
using System.Runtime.CompilerServices;
using UniRx.Async.CompilerServices;
using UniRx.Async.Internal;

namespace UniRx.Async
{
    public enum PlayerLoopTiming
    {
        FixedUpdate = 2,
        Update = 4,
        PreLateUpdate = 5,
        PostLateUpdate = 6
    }

    /// <summary>An awaitable that runs on the frame loop; usable as an async method's return type.</summary>
    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder))]
    public readonly struct UniTask
    {
        readonly Promise<Nothing> promise;

        internal UniTask(Promise<Nothing> promise) => this.promise = promise;

        public Awaiter GetAwaiter() => new Awaiter(promise);

        // The Update timings run after the MonoBehaviours' Update, PreLateUpdate after LateUpdate, PostLateUpdate at the end.
        static FramePhase Phase(PlayerLoopTiming timing) =>
            timing == PlayerLoopTiming.PreLateUpdate ? FramePhase.LateUpdate
            : timing == PlayerLoopTiming.PostLateUpdate ? FramePhase.EndOfFrame
            : FramePhase.Update;

        /// <summary>Completes once the predicate holds, checked once a frame.</summary>
        public static UniTask WaitUntil(Func<bool> predicate, PlayerLoopTiming timing = PlayerLoopTiming.Update) =>
            new UniTask(Waits.WaitUntil(predicate, Phase(timing)));

        /// <summary>Completes after <paramref name="delayFrameCount"/> frames.</summary>
        public static UniTask DelayFrame(int delayFrameCount, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update) =>
            new UniTask(Waits.DelayFrame(delayFrameCount, Phase(delayTiming)));

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            readonly Promise<Nothing> promise;

            internal Awaiter(Promise<Nothing> promise) => this.promise = promise;

            public bool IsCompleted => promise == null || promise.IsCompleted;

            public void GetResult() => promise?.GetResult();

            public void OnCompleted(Action continuation)
            {
                if (promise == null) continuation();
                else promise.OnCompleted(continuation);
            }

            public void UnsafeOnCompleted(Action continuation) => OnCompleted(continuation);
        }
    }

    /// <summary>An awaitable with a result that runs on the frame loop; usable as an async method's return type.</summary>
    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder<>))]
    public readonly struct UniTask<T>
    {
        readonly Promise<T> promise;

        internal UniTask(Promise<T> promise) => this.promise = promise;

        public Awaiter GetAwaiter() => new Awaiter(promise);

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            readonly Promise<T> promise;

            internal Awaiter(Promise<T> promise) => this.promise = promise;

            public bool IsCompleted => promise == null || promise.IsCompleted;

            public T GetResult() => promise == null ? default : promise.GetResult();

            public void OnCompleted(Action continuation)
            {
                if (promise == null) continuation();
                else promise.OnCompleted(continuation);
            }

            public void UnsafeOnCompleted(Action continuation) => OnCompleted(continuation);
        }
    }
}

namespace UniRx.Async.CompilerServices
{
    public struct AsyncUniTaskMethodBuilder
    {
        BuilderCore<Nothing> core;

        public static AsyncUniTaskMethodBuilder Create() => default;

        public UniTask Task => new UniTask(core.Task);

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();

        public void SetStateMachine(IAsyncStateMachine stateMachine) { }

        public void SetResult() => core.SetResult(default);

        public void SetException(Exception exception) => core.SetException(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion
            where TStateMachine : IAsyncStateMachine =>
            core.AwaitOnCompleted(ref awaiter, ref stateMachine);

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion
            where TStateMachine : IAsyncStateMachine =>
            core.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }

    public struct AsyncUniTaskMethodBuilder<T>
    {
        BuilderCore<T> core;

        public static AsyncUniTaskMethodBuilder<T> Create() => default;

        public UniTask<T> Task => new UniTask<T>(core.Task);

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();

        public void SetStateMachine(IAsyncStateMachine stateMachine) { }

        public void SetResult(T result) => core.SetResult(result);

        public void SetException(Exception exception) => core.SetException(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion
            where TStateMachine : IAsyncStateMachine =>
            core.AwaitOnCompleted(ref awaiter, ref stateMachine);

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion
            where TStateMachine : IAsyncStateMachine =>
            core.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }
}

namespace UniRx.Async.Triggers
{
    /// <summary>UniTask v1's async triggers; the game only imports this namespace and calls none of them.</summary>
    public static class AsyncTriggerExtensions
    {
    }
}
