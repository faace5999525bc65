// Replacement for UniRx (SerialDisposable), written for this project: hands the work on to System.Reactive's.
using System;

namespace UniRx
{
    /// <summary>Holds one disposable at a time: setting a new one disposes the one before, and disposing it disposes the current one.</summary>
    public sealed class SerialDisposable : IDisposable
    {
        readonly System.Reactive.Disposables.SerialDisposable inner = new System.Reactive.Disposables.SerialDisposable();

        public IDisposable Disposable
        {
            get => inner.Disposable;
            set => inner.Disposable = value;
        }

        public void Dispose() => inner.Dispose();
    }
}
