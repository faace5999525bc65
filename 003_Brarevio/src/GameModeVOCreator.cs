/*
 * Builds a new mode VO for a GameMode and writes the requested level into it.
 */
using UnityEngine;

public class GameModeVOCreator
{
  public static GameModeVO Create(GameMode gameMode, int level = 0)
  {
    // デフォルトケース
    GameModeVO gameModeVO = new LevelEditModeVO();
    // 各ゲームモードのVOを取得
    switch (gameMode)
    {
      case GameMode.Practice:
        gameModeVO = new PracticeModeVO();
        break;
      case GameMode.Challenge:
        gameModeVO = new ChallengeModeVO();
        break;
      case GameMode.Endless:
        gameModeVO = new EndlessModeVO();
        break;
      case GameMode.LevelEditChallenge:
        gameModeVO = new LevelEditChallengeModeVO();
        break;
      case GameMode.LevelEditEndless:
        gameModeVO = new LevelEditEndlessModeVO();
        break;
      case GameMode.Title:
        gameModeVO = new TitleModeVO();
        break;
      case GameMode.Ending:
        gameModeVO = new EndingModeVO();
        break;
      case GameMode.LevelSelect:
        // LevelSelect, None and unknown modes only log a warning, so the LevelEditModeVO default
        // is returned.
        Debug.LogWarning("Invalid case");
        break;
      case GameMode.None:
      default:
        Debug.LogWarning("Unexpected case");
        break;
    }

    // Every returned VO, the default included, gets the level argument, which is 0 when none is
    // passed.
    gameModeVO.currentLevel = level;
    return gameModeVO;
  }
}
