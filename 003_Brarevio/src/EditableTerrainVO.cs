/*
 * A terrain tile's world position paired with its terrain type.
 */
using UnityEngine;

public class EditableTerrainVO : IVO
{
    public Vector3 position;
    public EditableTerrainType type;

    public EditableTerrainVO(Vector3 position, EditableTerrainType type)
    {
        this.position = position;
        this.type = type;
    }
}
