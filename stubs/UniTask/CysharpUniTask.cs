// Replacement for UniTask v2 (Cysharp.Threading.Tasks: UniTask, UniTask<T>, PlayerLoopTiming and the frame-loop waits), written for this project.
using System;
using System.Runtime.CompilerServices;
using Cysharp.Threading.Tasks.CompilerServices;
using UniRx.Async.Internal;

namespace Cysharp.Threading.Tasks
{
    /// <summary>An awaitable that runs on the frame loop; usable as an async method's return type.</summary>
    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder))]
    public readonly struct UniTask
    {
        readonly Promise<Nothing> promise;

        internal UniTask(Promise<Nothing> promise) => this.promise = promise;

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            readonly Promise<Nothing> promise;

            internal Awaiter(Promise<Nothing> promise) => this.promise = promise;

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

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            readonly Promise<T> promise;

            internal Awaiter(Promise<T> promise) => this.promise = promise;

            public void OnCompleted(Action continuation)
            {
                if (promise == null) continuation();
                else promise.OnCompleted(continuation);
            }

            public void UnsafeOnCompleted(Action continuation) => OnCompleted(continuation);
        }
    }
}

namespace Cysharp.Threading.Tasks.CompilerServices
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
