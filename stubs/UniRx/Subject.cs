// Replacement for UniRx (Subject), written for this project.
using System;
using System.Collections.Generic;

namespace UniRx
{
    /// <summary>Both an observer and an observable: each OnNext goes to the current subscribers, in subscription order.</summary>
    public class Subject<T> : IObserver<T>, IObservable<T>, IDisposable
    {
        readonly List<IObserver<T>> observers = new List<IObserver<T>>();
        bool stopped;
        Exception error;
        bool disposed;

        public void OnNext(T value)
        {
            if (stopped || disposed) return;
            foreach (var o in observers.ToArray()) o.OnNext(value);
        }

        public void OnError(Exception e)
        {
            if (stopped || disposed) return;
            stopped = true;
            error = e;
            var list = observers.ToArray();
            observers.Clear();
            foreach (var o in list) o.OnError(e);
        }

        public void OnCompleted()
        {
            // After Dispose this returns quietly, unlike UniRx, which throws
            // ObjectDisposedException; OnError here does the same.
            if (stopped || disposed) return;
            stopped = true;
            var list = observers.ToArray();
            observers.Clear();
            foreach (var o in list) o.OnCompleted();
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (observer == null) throw new ArgumentNullException(nameof(observer));
            if (disposed) throw new ObjectDisposedException(nameof(Subject<T>));
            if (stopped)
            {
                if (error != null) observer.OnError(error);
                else observer.OnCompleted();
                return Disposable.Empty;
            }
            observers.Add(observer);
            return Disposable.Create(() => observers.Remove(observer));
        }

        public void Dispose()
        {
            disposed = true;
            observers.Clear();
        }
    }
}
