/*
 * Spawns the tutorial canvas for the current level, but only in Challenge mode.
 */
using UnityEngine;

public class ChallengeModeTutorialCanvasUseCase
{
    public void Instantiate(GameModeVO gameModeVO)
    {
        if (gameModeVO.GetGameMode() != GameMode.Challenge) return;

        // チュートリアル前に前提となるテキストを生成
        SingletonMonoBehaviour<PrefabHolder>.Instance.InstantiateTutorialCanvas(gameModeVO.currentLevel);
    }
}
