/*
 * Serializable endless-mode health growth settings, defaulting to a gain of 3000 at rate 1.15;
 * Initialize replaces both.
 */
using UnityEngine;
using System;

[Serializable]
public class EndlessModeSettingsVO 
{
    public int endlessHealthGainValue = 3000;
    public float endlessHealthGainRate = 1.15f;
    
    public void Initialize(int endlessHealthGainValue, float endlessHealthGainRate)
    {
        this.endlessHealthGainValue = endlessHealthGainValue;
        this.endlessHealthGainRate = endlessHealthGainRate;
    }
}
