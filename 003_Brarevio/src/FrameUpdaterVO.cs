/*
 * Counts frames scaled by the rounded time scale. count drives the physics-update gate and is
 * reset by InitializeFrameCount, while countFromWaveState runs from the start of the wave state.
 */
using UnityEngine;

public class FrameUpdaterVO
{
    static readonly int MAX_INTERVAL = 4;
    int count = 0;
    int countFromWaveState = 0;
    int timeSpeed = 1;

    public bool isWaitingForTimeUpdate { get; private set; } = false;

    public bool IsPhysicsUpdateFrame()
    {
        // With timeSpeed 1 this becomes true after 4 ProceedFrameCount calls; with timeSpeed 2,
        // after 2.
        return MAX_INTERVAL <= count;
    }

    public void ProceedFrameCount()
    {
        count += timeSpeed;
        countFromWaveState += timeSpeed;
    }

    public void InitializeFrameCount()
    {
        count = 0;
    }

    public void EnableWaitForTimeUpdate()
    {
        isWaitingForTimeUpdate = true;
    }

    public int GetFrameCountFromWaveState()
    {
        return countFromWaveState;
    }

    public void InitializeWhenWaveStateStarts()
    {
        count = 0;
        countFromWaveState = 0;
    }

    public void UpdateTimeSpeed()
    {
        timeSpeed = Mathf.RoundToInt(Time.timeScale);
    }
}
