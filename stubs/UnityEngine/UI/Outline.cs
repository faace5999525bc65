// Stand-in for Unity's UnityEngine.UI.Shadow and Outline (mesh effects), written for this project.
// They draw nothing here; the game only switches them on and off (enabled).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class BaseMeshEffect : UIBehaviour
    {
    }

    public class Shadow : BaseMeshEffect
    {
    }

    public class Outline : Shadow
    {
    }
}
