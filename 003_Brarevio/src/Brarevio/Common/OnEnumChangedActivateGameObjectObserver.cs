/*
 * Activates each GameObject only while the enum property holds a value in its list, and rechecks
 * every object on each change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;

namespace Brarevio.Common
{
    internal class OnEnumChangedActivateGameObjectObserver<T> where T : Enum
    {
        internal static void Observe(ReactiveProperty<T> reactiveProperty, Dictionary<GameObject, List<T>> objects)
        {
            var observer = new GameObject("Observer");

            reactiveProperty
                .Subscribe(mode =>
                {
                    objects.ToList()
                        .ForEach(kvp =>
                        {
                            // An object listed for {A, B} turns on at B and off at C, and an empty
                            // list keeps it off.
                            kvp.Key.SetActive(kvp.Value.Contains(mode));
                        });
                })
                .AddTo(observer);
        }
    }
}
