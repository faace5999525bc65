/*
 * Button view exposing the unit type set on it in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnitSelectButtonView : CommonButtonView
{
    [SerializeField] UnitType type = default;
    [SerializeField] Image targetImage = default;

    public UnitType GetUnitType()
    {
        return type;
    }

}
