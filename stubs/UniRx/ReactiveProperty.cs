// Replacement for UniRx (ReactiveProperty and its Int/Bool/Float/String variants), written for this project.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public interface IReadOnlyReactiveProperty<T> : IObservable<T>
    {
        T Value { get; }
        bool HasValue { get; }
    }

    public interface IReactiveProperty<T> : IReadOnlyReactiveProperty<T>
    {
        new T Value { get; set; }
    }

    /// <summary>
    /// A value that notifies its changes. A subscriber gets the current value at once, then each change; setting an equal
    /// value notifies nobody (SetValueAndForceNotify does). The one serialized field is <c>value</c>, so Instantiate and
    /// the prefab loader copy it as Unity's serializer would.
    /// </summary>
    [Serializable]
    public class ReactiveProperty<T> : IReactiveProperty<T>, IDisposable
    {
        [SerializeField]
        T value;

        [NonSerialized]
        List<IObserver<T>> observers;

        [NonSerialized]
        bool disposed;

        public ReactiveProperty() : this(default(T)) { }

        public ReactiveProperty(T initialValue) => value = initialValue;

        public T Value
        {
            get => value;
            set
            {
                if (EqualityComparer<T>.Default.Equals(this.value, value)) return;
                SetValueAndForceNotify(value);
            }
        }

        public bool HasValue => true;

        public void SetValueAndForceNotify(T value)
        {
            this.value = value;
            if (disposed || observers == null) return;
            foreach (var o in observers.ToArray()) o.OnNext(value);
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (observer == null) throw new ArgumentNullException(nameof(observer));
            if (disposed)
            {
                observer.OnCompleted();
                return Disposable.Empty;
            }
            (observers ??= new List<IObserver<T>>()).Add(observer);
            observer.OnNext(value);
            return Disposable.Create(() => observers?.Remove(observer));
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            var list = observers;
            observers = null;
            if (list == null) return;
            foreach (var o in list.ToArray()) o.OnCompleted();
        }

        public override string ToString() => value == null ? "(null)" : value.ToString();
    }

    [Serializable]
    public class IntReactiveProperty : ReactiveProperty<int>
    {
        public IntReactiveProperty() { }

        public IntReactiveProperty(int initialValue) : base(initialValue) { }
    }

    [Serializable]
    public class BoolReactiveProperty : ReactiveProperty<bool>
    {
        public BoolReactiveProperty() { }

        public BoolReactiveProperty(bool initialValue) : base(initialValue) { }
    }

    [Serializable]
    public class FloatReactiveProperty : ReactiveProperty<float>
    {
        public FloatReactiveProperty() { }

        public FloatReactiveProperty(float initialValue) : base(initialValue) { }
    }

    [Serializable]
    public class StringReactiveProperty : ReactiveProperty<string>
    {
        public StringReactiveProperty() { }

        public StringReactiveProperty(string initialValue) : base(initialValue) { }
    }
}
