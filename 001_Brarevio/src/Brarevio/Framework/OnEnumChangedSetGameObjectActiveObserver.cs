using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UniRx.Triggers;
using System;

namespace Brarevio.Framework
{
    // Enumの値が変化したら、Dictionaryで対応するゲームオブジェクト以外を非アクティブにしてくれるやつ
    public static class OnEnumChangedSetGameObjectActiveObserver<T> where T : Enum
    {
        public static void Observe(ReactiveProperty<T> type, Dictionary<T, GameObject> objects)
        {
            // Subscribe fires at once with the current value, so objects are set immediately; the
            // subscription ends when the CurrentSceneObserver object is destroyed.
            type.Subscribe(t =>
            {
                Debug.Log(t);
                // A value with no dictionary entry deactivates every object.
                objects.ToList().ForEach(o => o.Value.SetActive(o.Key.Equals(t)));
            }).AddTo(CurrentSceneObserver.Observer);
        }
    }
}
