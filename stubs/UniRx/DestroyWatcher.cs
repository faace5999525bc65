// Replacement for UniRx (the destroy notifications behind AddTo, TakeUntilDestroy and OnDestroyAsObservable), written for this project.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    /// <summary>Calls back when a GameObject or component is destroyed, through the engine stand-in's ObjectDestroyed event.</summary>
    internal static class DestroyWatcher
    {
        static readonly Dictionary<UnityEngine.Object, List<Action>> watched = new Dictionary<UnityEngine.Object, List<Action>>(ReferenceEqualityComparer.Instance);

        static DestroyWatcher()
        {
            EngineLoop.ObjectDestroyed += OnDestroyed;
            EngineLoop.Resetting += watched.Clear;
        }

        /// <summary>Registers <paramref name="callback"/>; the returned handle unregisters it.</summary>
        public static IDisposable Watch(UnityEngine.Object target, Action callback)
        {
            if (!watched.TryGetValue(target, out var list)) watched[target] = list = new List<Action>();
            list.Add(callback);
            return Disposable.Create(() =>
            {
                if (watched.TryGetValue(target, out var l)) l.Remove(callback);
            });
        }

        static void OnDestroyed(UnityEngine.Object obj)
        {
            // Keys compare by reference: Unity's == makes every destroyed object equal to null and to each other.
            if (!watched.TryGetValue(obj, out var list)) return;
            watched.Remove(obj);
            foreach (var callback in list.ToArray())
            {
                try
                {
                    callback();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
