/*
 * Table of prefab Transforms keyed by MiscPrefabType; its context-menu entry runs the inherited
 * LoadAssetsInDirectory.
 */
using UnityEngine;
using Brarevio.Framework;

namespace Brarevio.Example
{
    [CreateAssetMenu]
    public class MiscPrefabSO : AbstractLocalAssetsSO<Transform, MiscPrefabType>
    {
        [ContextMenu("LoadAssets")]
        public override void LoadAssetsForEditor()
        {
            LoadAssetsInDirectory();
        }
    }
}
