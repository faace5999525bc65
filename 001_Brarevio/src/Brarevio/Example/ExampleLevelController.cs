using UnityEngine;

namespace Brarevio.Example
{
    /// <summary>
    /// Builds the example's level scene: camera, view and event system, in that order.
    /// </summary>
    public class ExampleLevelController : MonoBehaviour
    {
        public void Initialize()
        {
            Instantiate(AssetHolder.Instance.miscPrefabSO.GetByEnum(MiscPrefabType.Camera3DView));
            Instantiate(AssetHolder.Instance.viewSO.GetByEnum(ViewType.LevelView));
            Instantiate(AssetHolder.Instance.miscPrefabSO.GetByEnum(MiscPrefabType.EventSystem));
        }
    }
}
