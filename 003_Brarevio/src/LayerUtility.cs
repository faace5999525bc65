using UnityEngine;

/// <summary>
/// Layer masks by the project's layer names.
/// </summary>
public static class LayerUtility
{
    public static int GetLayerMask(LayerName layerName)
    {
        return LayerMask.GetMask(layerName.ToString());
    }
}
