/*
 * Sets up the level-select scene by instantiating the camera, the level-select view and an
 * EventSystem; Start falls back to this setup when no caller ran Initialize.
 */
using UniRx;
using UnityEngine;

namespace Brarevio.Example
{
    public class LevelSelectController : MonoBehaviour
    {
        private bool isInitialized;

        private LevelSelectDataStore dataStore = new LevelSelectDataStore();

        private void Start()
        {
            if (isInitialized)
            {
                return;
            }
            Debug.LogWarning("NotInitialized: AutoInitializing");
            Initialize();
        }

        public void Initialize()
        {
            isInitialized = true;
            
            Instantiate(AssetHolder.Instance.miscPrefabSO.GetByEnum(MiscPrefabType.Camera3DView));
            // Calling the view's Initialize right after Instantiate, before its Start runs, stops
            // the view creating its own camera and EventSystem.
            Instantiate(AssetHolder.Instance.viewSO.GetByEnum(ViewType.LevelSelectView)).GetComponent<LevelSelectView>().Initialize();
            Instantiate(AssetHolder.Instance.miscPrefabSO.GetByEnum(MiscPrefabType.EventSystem));
        }
    }
}
