/*
 * Table of AudioClips keyed by SE; the context-menu entry runs the inherited
 * LoadAssetsInDirectory.
 */
using UnityEngine;
using Brarevio.Framework;

namespace Brarevio.Example
{
    [CreateAssetMenu]
    public class SEClipSO : AbstractLocalAssetsSO<AudioClip, SE>
    {
        [ContextMenu("LoadAssets")]
        public override void LoadAssetsForEditor()
        {
            LoadAssetsInDirectory();
        }
    }
}
