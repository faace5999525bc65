/*
 * Loads level data whenever the challenge level changes to a non-negative number.
 */
using UniRx;
using UnityEngine;

internal class OnLevelChangedSetLevelDataObserver
{
    internal static void Observe(IntReactiveProperty challengeLevel, ReactiveProperty<LevelData> toLoadLevelData, GameModeVO gameModeVO)
    {
        var obj = new GameObject("Observer");
        // Negative values are skipped, so -1 loads nothing.
        challengeLevel
            .Where(l => 0 <= l)
            .Subscribe(l => 
            {
                // The level is stored on the mode object first because GetLevelDataDirectory reads
                // it there.
                gameModeVO.currentLevel = l;
                var path = gameModeVO.GetLevelDataDirectory();
                // Force-notify makes a reload of the same level still reach subscribers.
                toLoadLevelData.SetValueAndForceNotify(new LevelDataFileLoader().LoadFromResources(path));
            })
            .AddTo(obj);
    }
}
