/*
 * Removing an entry from the terrain view map drives deletion: its data item is taken out of the
 * data collection and its scene object is destroyed. Removing an item from the collection alone
 * does not start this.
 */
using UniRx;
using UnityEngine;

namespace Brarevio.LevelEdit
{
    internal class OnTerrainVORemovedDestroyAndRemoveTerrainViewObserver
    {
        internal static void Observe(ReactiveCollection<EditableTerrainVO> terrainVOs, ReactiveDictionary<EditableTerrainVO, EditableTerrainView> terrainViews)
        {
            var observer = new GameObject("Observer");

            terrainViews
                .ObserveRemove()
                .Subscribe(kvp =>
                {
                    terrainVOs.Remove(kvp.Key);
                    Object.Destroy(kvp.Value.gameObject);
                })
                .AddTo(observer);
        }
    }
}
