/*
 * Collects the EditableTerrainView components under the level structure, skipping inactive ones by
 * default, and pushes each into the repository's terrain views.
 */
using System.Linq;
using UnityEngine;

public class InitializeInteractiveTerrainUseCase : ILevelView
{
    System.Collections.Generic.List<EditableTerrainView> terrains = new System.Collections.Generic.List<EditableTerrainView>();

    public void Initialize(GameObject levelStructure, ILevelRepository repository)
    {
        this.terrains = levelStructure.GetComponentsInChildren<EditableTerrainView>().ToList();
        this.terrains.ForEach(t => repository.TerrainViewsVO.Push(t));
    }
}
