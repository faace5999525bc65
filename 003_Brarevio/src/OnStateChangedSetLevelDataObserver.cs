/*
 * On state emissions, the Practice and LevelEdit states load level data from Resources. The
 * directory comes from a game mode value created with argument 0, and the loaded data is
 * force-pushed into the to-load property.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using Brarevio.UI;

internal class OnStateChangedSetLevelDataObserver
{
    internal static void Observe(ReactiveProperty<KFLevelSelectState> state, ReactiveProperty<LevelData> toLoadLevelData)
    {
        state.Subscribe(s =>
        {
            // Stays null for every other state, so those states leave the to-load property
            // untouched.
            LevelData level = null;
            string joinedResourcesPath = "";
            switch (s)
            {
                case KFLevelSelectState.Practice:
                    joinedResourcesPath = GameModeVOCreator.Create(GameMode.Practice, 0).GetLevelDataDirectory();
                    level = new LevelDataFileLoader().LoadFromResources(joinedResourcesPath);
                    break;
                case KFLevelSelectState.LevelEdit:
                    joinedResourcesPath = GameModeVOCreator.Create(GameMode.LevelEditor, 0).GetLevelDataDirectory();
                    level = new LevelDataFileLoader().LoadFromResources(joinedResourcesPath);
                    break;
                case KFLevelSelectState.Start: break;
                case KFLevelSelectState.Progress: break;
                case KFLevelSelectState.Challenge: break;
                case KFLevelSelectState.Endless: break;
                case KFLevelSelectState.Settings: break;
            }
            // A null here, whether from a state without a level or a load that yielded null, keeps
            // the previous data and sends no notification.
            if (level != null)
            {
                // Forced notify, so subscribers run even if the new data compares equal to the
                // current value.
                toLoadLevelData.SetValueAndForceNotify(level);
            }
        })
        .AddTo(new GameObject("Observer"));
    }
}
