/*
 * Level view holding the list of unit selector icons.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnitSelecterView : MonoBehaviour, ILevelView
{
    public List<UnitSelecterIconView> icons = default;
}
