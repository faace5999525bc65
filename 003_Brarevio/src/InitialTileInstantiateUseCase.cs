/*
 * Fills the level editor with grass: GetPositions builds a square grid around the center, and
 * Initialize pushes one grass terrain value per position onto the repository's terrain list.
 */
using System.Collections.Generic;
using UnityEngine;

public class InitialTileInstantiateUseCase : ILevelEditorUseCase
{
    private int radius = 2;
    private Vector3 center = Vector3.zero;
    public void Initialize()
    {
        GetPositions().ForEach(p =>
        {
            var vo = new EditableTerrainVO(p, EditableTerrainType.Grass);
            this.GetLevelEditorRepository().LevelDataVO.TerrainVOs.Push(vo);
        });
    }

    private List<Vector3> GetPositions()
    {
        var positions = new List<Vector3>();
        // With radius 2, x and y each run from -1 to 1, giving a 3 by 3 grid of nine tiles on the
        // XZ plane.
        for (int x = 1 - radius; x < radius; x++)
        {
            for (int y = 1 - radius; y < radius; y++)
            {
                var pos = center + Vector3.right * x + Vector3.forward * y;
                positions.Add(pos);
            }    
        }
        
        return positions;
    }
}
