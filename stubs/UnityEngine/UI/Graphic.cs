// Stand-in for Unity's UnityEngine.UI.Graphic and MaskableGraphic, written for this project.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>The base of everything drawn on a Canvas: it keeps its colour and raycast flag.</summary>
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;

        public virtual Color color
        {
            get => m_Color;
            set => m_Color = value;
        }

        public virtual bool raycastTarget
        {
            get => m_RaycastTarget;
            set => m_RaycastTarget = value;
        }

        public RectTransform rectTransform => transform as RectTransform;
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
