/*
 * Table of view prefab Transforms keyed by ViewType; the context-menu entry runs
 * LoadAssetsInDirectory.
 */
using UnityEngine;
using Brarevio.Framework;

namespace Brarevio.Example
{
    [CreateAssetMenu]
    public class ViewSO : AbstractLocalAssetsSO<Transform, ViewType>
    {
        [ContextMenu("LoadAssets")]
        public override void LoadAssetsForEditor()
        {
            LoadAssetsInDirectory();
        }
    }
}
