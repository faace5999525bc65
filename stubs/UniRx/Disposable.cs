// Replacement for UniRx (Disposable and AddTo), written for this project.
using System;
using UnityEngine;

namespace UniRx
{
    /// <summary>Small disposables used by the replacement itself.</summary>
    public static class Disposable
    {
        public static readonly IDisposable Empty = new ActionDisposable(null);

        public static IDisposable Create(Action disposeAction) => new ActionDisposable(disposeAction);

        sealed class ActionDisposable : IDisposable
        {
            Action action;

            public ActionDisposable(Action action) => this.action = action;

            public void Dispose()
            {
                var a = action;
                action = null;
                a?.Invoke();
            }
        }
    }

    public static class DisposableExtensions
    {
        /// <summary>Disposes <paramref name="disposable"/> when the GameObject is destroyed (at once if it already is).</summary>
        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            if (gameObject == null)
            {
                disposable.Dispose();
                return disposable;
            }
            DestroyWatcher.Watch(gameObject, disposable.Dispose);
            return disposable;
        }

        /// <summary>Disposes <paramref name="disposable"/> when the component's GameObject is destroyed.</summary>
        public static T AddTo<T>(this T disposable, Component gameObjectComponent) where T : IDisposable
        {
            if (gameObjectComponent == null)
            {
                disposable.Dispose();
                return disposable;
            }
            return AddTo(disposable, gameObjectComponent.gameObject);
        }
    }
}
