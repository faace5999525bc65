/*
 * Icon for one unit type: full color when selected, darkened color otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnitSelecterIconView : MonoBehaviour
{
    public UnitType type = default;
    public Image image = default;
    Color initialColor;
    Color darkColor;
    bool initialized;

    public void Initialize(bool isShown)
    {
        image.gameObject.SetActive(isShown);
    }

    public void OnSelected()
    {
        SetInitialColor();
        image.color = initialColor;    
    }

    public void OnUnselected()
    {
        SetInitialColor();
        image.color = darkColor;
    }

    /// <summary>
    /// Caches the image's color on the first call only; later calls keep it. The dark tint is 30%
    /// of each channel with alpha 1, so (1, 0.5, 0) becomes (0.3, 0.15, 0).
    /// </summary>
    void SetInitialColor()
    {
        if (!initialized)
        {
            initialColor = image.color;
            float value = 0.3f;
            darkColor = new Color(
            initialColor.r * value,
            initialColor.g * value,
            initialColor.b * value);
        }

        initialized = true;
    }

}
