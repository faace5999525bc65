/*
 * Base table mapping enum values to assets serialized under int keys; unknown keys return
 * default(T1).
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniRx.Async;
using Qitz.DataUtil;
using Sirenix.OdinInspector;

namespace Brarevio.Framework
{
    public abstract class AbstractAssetsSO<T1, T2> : SerializedScriptableObject where T2 : Enum
    {
        public abstract void LoadAssetsForEditor();
        public T1 GetByEnum(T2 e)
        {
            // The key is the enum's hash code, which for an int-based enum is its value, so member
            // value 2 reads key 2.
            assets.TryGetValue(e.GetHashCode(), out var asset);
            return asset;
        }

        public T1 GetByIndex(int index)
        {
            assets.TryGetValue(index, out var asset);
            return asset;
        }

        [SerializeField]
        protected string path = "";

        [SerializeField]
        protected Dictionary<int, T1> assets = new Dictionary<int, T1>();

    }
}
