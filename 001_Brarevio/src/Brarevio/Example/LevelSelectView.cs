/*
 * Level-select view whose Start, when Initialize was not called first, builds its own camera,
 * EventSystem and data store, so the prefab also works when placed alone in a scene.
 */
using UniRx.Async;
using DG.Tweening;
using Brarevio.Framework;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;

namespace Brarevio.Example
{
    public class LevelSelectView : SerializedMonoBehaviour
    {
        private bool isInitialized;
        /// <summary>
        /// Only settable from outside; Start's fallback assigns a fresh store.
        /// </summary>
        public LevelSelectDataStore DataStore { private get; set; }

        private void Start()
        {
            if (isInitialized)
            {
                return;
            }
            Debug.LogWarning("NotInitialized: AutoInitializing");
            Instantiate(AssetHolder.Instance.miscPrefabSO.GetByEnum(MiscPrefabType.Camera3DView));
            Instantiate(AssetHolder.Instance.miscPrefabSO.GetByEnum(MiscPrefabType.EventSystem));
            DataStore = new LevelSelectDataStore();
            Initialize();
        }

        public void Initialize()
        {
            isInitialized = true;
        }
    }
}
