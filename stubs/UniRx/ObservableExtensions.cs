// Replacement for UniRx (the Subscribe overloads that take actions), written for this project.
using System;
using System.Runtime.ExceptionServices;

namespace UniRx
{
    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) =>
            source.Subscribe(new ActionObserver<T>(onNext, null, null));

        /// <summary>An observer from actions; without an error action the error is thrown, as in UniRx.</summary>
        sealed class ActionObserver<T> : IObserver<T>
        {
            readonly Action<T> onNext;
            readonly Action<Exception> onError;
            readonly Action onCompleted;
            bool stopped;

            public ActionObserver(Action<T> onNext, Action<Exception> onError, Action onCompleted)
            {
                this.onNext = onNext;
                this.onError = onError;
                this.onCompleted = onCompleted;
            }

            public void OnNext(T value)
            {
                if (!stopped) onNext?.Invoke(value);
            }

            public void OnError(Exception error)
            {
                if (stopped) return;
                stopped = true;
                if (onError == null) ExceptionDispatchInfo.Capture(error).Throw();
                onError(error);
            }

            public void OnCompleted()
            {
                if (stopped) return;
                stopped = true;
                onCompleted?.Invoke();
            }
        }
    }
}
