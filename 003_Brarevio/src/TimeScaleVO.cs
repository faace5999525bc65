/*
 * Steps a time-scale mode up or down within the enum's range and shows it as a power of two.
 */
using System;
using UniRx;
using UnityEngine;

public class TimeScaleVO
{
    public ReactiveProperty<TimeSceleMode> timeScaleMode;

    public TimeScaleVO()
    {
        timeScaleMode = new ReactiveProperty<TimeSceleMode>(TimeSceleMode.Normal);
        timeScaleMode.Value = TimeSceleMode.Normal;
    }

    public void AddTimeScaleMode(int value)
    {
        int timeScaleIndex = (int)timeScaleMode.Value;
        timeScaleIndex += value;
        // Clamps to the range 0 to count minus one; for example, with three modes, 1 + 5 gives 2.
        timeScaleIndex = Mathf.Min(Mathf.Max(0, timeScaleIndex), Enum.GetNames(typeof(TimeSceleMode)).Length - 1);
        timeScaleMode.Value = (TimeSceleMode)Enum.ToObject(typeof(TimeSceleMode), timeScaleIndex);
    }

    public float GetTimeScaleDisplay()
    {
        // Mode index 0, 1 or 2 shows as 1, 2 or 4.
        return Mathf.Pow(2, (int)timeScaleMode.Value);
    }
}
