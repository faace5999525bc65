// Stand-in for Unity's Canvas (UnityEngine.Canvas, from the UI module), written for this project.
namespace UnityEngine
{
    /// <summary>The root area that UI graphics are drawn in; switching it off (enabled) hides what it holds.</summary>
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
    }
}
