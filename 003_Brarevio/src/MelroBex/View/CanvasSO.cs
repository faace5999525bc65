using UnityEngine;
using DalriVia.AssetManagement;

namespace MelroBex.View
{
    /// <summary>
    /// Asset that maps CanvasType values to Canvas prefabs.
    /// </summary>
    [CreateAssetMenu]
    public class CanvasSO : AssetsSO<Canvas, CanvasType>
    {
        public CanvasSO():base()
        {
        }
    }
}
