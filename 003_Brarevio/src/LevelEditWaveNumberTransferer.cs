/*
 * Holds one wave number, starting at 0, behind a getter and a setter.
 */
using UnityEngine;

public class LevelEditWaveNumberTransferer
{
    int waveNumber = 0;

    public int GetWaveNumber()
    {
        return waveNumber;
    }

    public void SetWaveNumber(int waveNumber)
    {
        this.waveNumber = waveNumber;
    }
}
