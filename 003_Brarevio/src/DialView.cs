/*
 * Holds one digit dial's number label and its plus and minus buttons.
 */
using DalriVia.View;
using TMPro;
using UnityEngine;
public class DialView : MonoBehaviour
{
    public TextMeshProUGUI number;
    public DeprecatedGraphicViewModel plusButton;
    public DeprecatedGraphicViewModel minusButton;
}
