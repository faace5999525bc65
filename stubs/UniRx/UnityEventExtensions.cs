// Replacement for UniRx (AsObservable of UnityEvent and AsyncOperation), written for this project.
using System;
using UnityEngine;
using UnityEngine.Events;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    public static class UnityEventExtensions
    {
        /// <summary>Each Invoke of the event, while subscribed.</summary>
        public static IObservable<Unit> AsObservable(this UnityEvent unityEvent) =>
            Rx.Create<Unit>(observer =>
            {
                UnityAction call = () => observer.OnNext(Unit.Default);
                unityEvent.AddListener(call);
                return Disposable.Create(() => unityEvent.RemoveListener(call));
            });

        /// <summary>Each Invoke of the event with its argument, while subscribed.</summary>
        public static IObservable<T> AsObservable<T>(this UnityEvent<T> unityEvent) =>
            Rx.Create<T>(observer =>
            {
                UnityAction<T> call = observer.OnNext;
                unityEvent.AddListener(call);
                return Disposable.Create(() => unityEvent.RemoveListener(call));
            });
    }

    public static class AsyncOperationExtensions
    {
        /// <summary>The operation once it is done (at once if it already is), then completion.</summary>
        public static IObservable<AsyncOperation> AsObservable(this AsyncOperation asyncOperation) =>
            Rx.Create<AsyncOperation>(observer =>
            {
                if (asyncOperation.isDone)
                {
                    observer.OnNext(asyncOperation);
                    observer.OnCompleted();
                    return Disposable.Empty;
                }
                Action<AsyncOperation> onDone = op =>
                {
                    observer.OnNext(op);
                    observer.OnCompleted();
                };
                asyncOperation.completed += onDone;
                return Disposable.Create(() => asyncOperation.completed -= onDone);
            });
    }
}
