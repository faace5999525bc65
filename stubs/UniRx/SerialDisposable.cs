// Replacement for UniRx (SerialDisposable), written for this project.
using System;

namespace UniRx
{
    /// <summary>Holds one disposable at a time: setting a new one disposes the one before, and disposing it disposes the current one.</summary>
    public sealed class SerialDisposable : IDisposable
    {
        IDisposable current;
        bool disposed;

        public IDisposable Disposable
        {
            get => current;
            set
            {
                var old = current;
                current = value;
                old?.Dispose();
                if (disposed) value?.Dispose();
            }
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            current?.Dispose();
        }
    }
}
