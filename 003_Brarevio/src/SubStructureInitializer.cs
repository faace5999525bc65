/*
 * Shows the water object for the chosen graphics quality by hiding every water and then showing
 * the one keyed by quality.
 */
using System.Collections.Generic;
using System.Linq;
using Sirenix.OdinInspector;
using UnityEngine;

public class SubStructureInitializer : SerializedMonoBehaviour
{
    [SerializeField] private Dictionary<GraphicsQualityMode, GameObject> waters;
    public Dictionary<BiomeType, GameObject> biomes;

    public void UpdateWater(GraphicsQualityMode quality)
    {
        // If quality has no entry, every water stays hidden.
        waters.Values.ToList().ForEach(w => w.SetActive(false));
        if (waters.TryGetValue(quality, out var water))
        {
            water.SetActive(true);
        }
    }
}
