/*
 * Forwards the wave number to the transferer, if one was given, on subscription and on every later
 * change.
 */
using UniRx;
using UnityEngine;

public class OnWaveNumberChangedSetTransferWaveNumberObserverUseCase 
{
    public static void Initialize(LevelDataVO levelDataVO, LevelEditTransferer transferer)
    {
        levelDataVO.waveNumber.Subscribe(n => 
        {
            transferer?.SetWaveNumber(n);
        })
        .AddTo(new GameObject("Observer"));
    }
}
