// Replacement for UniRx (Observable's operators), written for this project. The work is handed on to System.Reactive.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    public static partial class Observable
    {
        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate) => Rx.Where(source, predicate);

        public static IObservable<TR> Select<T, TR>(this IObservable<T> source, Func<T, TR> selector) => Rx.Select(source, selector);

        /// <summary>An observable of the first value (an error if none comes before completion), as in UniRx.</summary>
        public static IObservable<T> First<T>(this IObservable<T> source) => Rx.FirstAsync(source);

        public static IObservable<T> Take<T>(this IObservable<T> source, int count) => Rx.Take(source, count);

        /// <summary>Completes when the GameObject is destroyed (at once if it already is).</summary>
        public static IObservable<T> TakeUntilDestroy<T>(this IObservable<T> source, GameObject target) =>
            Rx.TakeUntil(source, DestroyedSignal(target));

        /// <summary>Awaiting an observable waits for it to complete and gives its last value.</summary>
        public static ObservableAwaiter<T> GetAwaiter<T>(this IObservable<T> source) => new ObservableAwaiter<T>(source);

        static IObservable<Unit> DestroyedSignal(GameObject target) =>
            Rx.Create<Unit>(observer =>
            {
                if (target == null)
                {
                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                    return Disposable.Empty;
                }
                return DestroyWatcher.Watch(target, () =>
                {
                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                });
            });
    }

    /// <summary>The awaiter of an observable: subscribes at once, completes with the last value when the source completes.</summary>
    public sealed class ObservableAwaiter<T> : ICriticalNotifyCompletion, IObserver<T>
    {
        readonly IDisposable subscription;
        bool hasValue;
        T last;
        Exception error;
        Action continuation;

        internal ObservableAwaiter(IObservable<T> source) => subscription = source.Subscribe(this);

        public bool IsCompleted { get; private set; }

        public ObservableAwaiter<T> GetAwaiter() => this;

        public T GetResult()
        {
            if (!IsCompleted) throw new InvalidOperationException("The observable has not completed yet.");
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            if (!hasValue) throw new InvalidOperationException("The observable completed without a value.");
            return last;
        }

        public void OnCompleted(Action continuation) => UnsafeOnCompleted(continuation);

        public void UnsafeOnCompleted(Action continuation)
        {
            if (IsCompleted)
            {
                continuation();
                return;
            }
            this.continuation += continuation;
        }

        void IObserver<T>.OnNext(T value)
        {
            if (IsCompleted) return;
            hasValue = true;
            last = value;
        }

        void IObserver<T>.OnError(Exception e)
        {
            if (IsCompleted) return;
            error = e;
            Finish();
        }

        void IObserver<T>.OnCompleted()
        {
            if (IsCompleted) return;
            Finish();
        }

        void Finish()
        {
            IsCompleted = true;
            subscription?.Dispose();
            var c = continuation;
            continuation = null;
            c?.Invoke();
        }
    }
}
