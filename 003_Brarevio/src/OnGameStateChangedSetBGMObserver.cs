/*
 * Picks the background music for each game state by writing to currentBGM. Clear and Fail depend
 * on the game mode. Every other state plays boss music if any wave contains a Tank1 or Tank2
 * enemy, and level music otherwise.
 */
using System;
using System.Linq;
using UnityEngine;
using UniRx;

internal class OnGameStateChangedSetBGMObserver
{
    internal static void Observe(GameStateVO gameStateVO, GameModeVO gameModeVO, LevelDataVO levelDataVO, ReactiveProperty<BGM> currentBGM)
    {
        gameStateVO.gameState
            .Subscribe(state =>
            {
                // On Clear, only the two challenge modes change the track; other modes keep
                // whatever value currentBGM already holds.
                if(state == GameState.Clear)
                {
                    switch (gameModeVO.GetGameMode())
                    {
                        case GameMode.Challenge:
                        case GameMode.LevelEditChallenge:
                            currentBGM.Value = BGM.LevelClear;
                            break;
                    }
                }
                else if(state == GameState.Fail)
                {
                    switch (gameModeVO.GetGameMode())
                    {
                        case GameMode.Challenge:
                        case GameMode.LevelEditChallenge:
                            currentBGM.Value = BGM.LevelFail;
                            break;

                        // In the endless modes a Fail sets the clear track rather than the fail
                        // track.
                        case GameMode.Endless:
                        case GameMode.LevelEditEndless:
                            currentBGM.Value = BGM.LevelClear;
                            break;
                    }
                }
                else
                {
                    // The original waves are scanned on each such state change, so a level with a
                    // single Tank2 in its last wave still gets BGM.Boss from the start.
                    var existsTank1 = levelDataVO.OriginalWaves.Any(w => w.EnemyInformationVOs.Select(vo => vo.type).Contains(EnemyType.Tank1));
                    var existsTank2 = levelDataVO.OriginalWaves.Any(w => w.EnemyInformationVOs.Select(vo => vo.type).Contains(EnemyType.Tank2));

                    if(existsTank1 || existsTank2)
                        currentBGM.Value = BGM.Boss;
                    else
                        currentBGM.Value = BGM.Level;
                }
            })
            .AddTo(new GameObject("Observer"));
    }
}
