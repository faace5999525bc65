// Stand-in for Unity's UnityEngine.UI.LayoutGroup and GridLayoutGroup, written for this project.
// The game only parents buttons under a grid; the stand-in keeps no layout of its own.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour
    {
    }

    public class GridLayoutGroup : LayoutGroup
    {
    }
}
