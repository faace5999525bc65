using Brarevio.Framework;

namespace Brarevio.Example
{
    /// <summary>
    /// Holds the example's asset lists for every scene.
    /// </summary>
    public class AssetHolder : SingletonMonoBehaviour<AssetHolder>
    {
        public MiscPrefabSO miscPrefabSO;
        public ViewSO viewSO;
    }
}
