using UnityEngine;
using DalriVia.View;
using Sirenix.OdinInspector;
using DalriVia.AssetManagement;

namespace MelroBex.View
{
    /// <summary>
    /// Asset that maps ShowableType values to showable dialog prefabs.
    /// </summary>
    [CreateAssetMenu]
    public class DialogsSO : AssetsSO<DeprecatedShowableViewModel, ShowableType>
    {
        public DialogsSO() : base()
        {
        }
    }
}
