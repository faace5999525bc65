/*
 * Looks up the stats text belonging to a unit type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IconStatsView : MonoBehaviour, ILevelView, IView {
    [SerializeField] List<Text> texts;

    public Text GetText(UnitType unitType) {
        // Text i belongs to the i-th value Enum.GetValues returns, so the list must follow that
        // order; unmatched types get null.
        var unitTypes = (UnitType[])System.Enum.GetValues(typeof(UnitType));
        for (int i = 0; i < unitTypes.Length; i++) {
            if(unitTypes[i] == unitType) {
                return texts[i];
            }
        }
        return null;
    }
}
