// Replacement for Energy Bar Toolkit's EnergyBar component, written for this project: it keeps its min, max and
// current value.
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
    public int valueCurrent = 50;
    public int valueMin;
    public int valueMax = 100;

    /// <summary>Sets the current value, clamped between min and max.</summary>
    public void SetValueCurrent(int value) => valueCurrent = Mathf.Clamp(value, valueMin, valueMax);

    public void SetValueMin(int value)
    {
        valueMin = value;
        valueCurrent = Mathf.Clamp(valueCurrent, valueMin, valueMax);
    }

    public void SetValueMax(int value)
    {
        valueMax = value;
        valueCurrent = Mathf.Clamp(valueCurrent, valueMin, valueMax);
    }
}
