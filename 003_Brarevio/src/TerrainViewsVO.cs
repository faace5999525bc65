/*
 * Reactive collection of editable terrain views, returned by GetReactiveCollection.
 */
using UniRx;
using UnityEngine;

public class TerrainViewsVO : AbstractReactiveStack<EditableTerrainView>
{
    private UniRx.ReactiveCollection<EditableTerrainView> terrainViews = new UniRx.ReactiveCollection<EditableTerrainView>();

    public override UniRx.ReactiveCollection<EditableTerrainView> GetReactiveCollection()
    {
        return terrainViews;
    }
}
