/*
 * Handles the next-level button in challenge play. On click it builds a mode object for the
 * following challenge level, loads that level's data from resources and starts a scene load, but
 * only while the current level is below the stored maximum.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine.UI;
using UnityEngine;

internal class OnClickedNextLevelButtonLoadNextLevelObserver
{
    internal static void Observe(Graphic bottomNextLevelButton, GameModeVO gameModeVO)
    {
        bottomNextLevelButton
            .OnPointerClickAsObservable()
            .Where(_ => Input.GetMouseButtonUp(0))
            .Subscribe(_ => {
                var maxLevel = SingletonMonoBehaviour<RepositoryHolder>.Instance.CommonRepository.GameDataManager.MaxChallengeLevel;
                // With currentLevel 4 and MaxChallengeLevel 5, level 5 loads; at 5 the click does
                // nothing.
                if(gameModeVO.currentLevel < maxLevel)
                {
                    var vo = GameModeVOCreator.Create(GameMode.Challenge, gameModeVO.currentLevel + 1);
                    var level = new LevelDataFileLoader().LoadFromResources(vo.GetLevelDataDirectory());
                    new SceneLoaderByLevelData().LoadScene(level, vo, 0.5f, null);
                }
            })
            .AddTo(bottomNextLevelButton);
    }
}
