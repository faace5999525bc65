// Stand-in for Unity's UnityEngine.Rendering namespace, written for this project. The game only imports the
// namespace; it holds the renderer's shadow setting, which nothing here reads.
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off = 0,
        On = 1,
        TwoSided = 2,
        ShadowsOnly = 3
    }
}
