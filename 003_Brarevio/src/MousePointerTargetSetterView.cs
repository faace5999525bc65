/*
 * Exposes this object's MaskableGraphic, fetched on first read and cached; RequireComponent makes
 * sure one exists.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(MaskableGraphic))]
public class MousePointerTargetSetterView : MonoBehaviour, IView
{
    private MaskableGraphic graphic;
    public MaskableGraphic Graphic {
        get {
            if(graphic == null) {
                graphic = GetComponent<MaskableGraphic>();
            }
            return graphic;
        }
        private set => graphic = value;
    }
}
