/*
 * Starts a level when the start button's hitbox is left-clicked and picks the level data by game
 * mode. Challenge and endless modes use the prepared level data and record the selected level,
 * while level edit and practice modes load from the mode's resource directory.
 */
using System;
using DG.Tweening;
using MelroBex;
using DalriVia.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Brarevio.UI
{
    public static class OnStartButtonClickedLevelStartObserver
    {
        public static void Observe(TextButtonView button, IntReactiveProperty selectingLevel,GameModeVO gameModeVO, ReactiveProperty<LevelData> toLoadLevelData)
        {
            // Two subscriptions share this click stream. Since gameModeVO's type is fixed, at most
            // one of them acts, and other mode types start nothing.
            button.hitbox
                .OnPointerClickAsObservable()
                .Where(_ => Input.GetMouseButtonUp(0))
                .Where(_ => gameModeVO is ChallengeModeVO || gameModeVO is EndlessModeVO)
                .Subscribe(_ =>
                {
                    // Both values are read at click time, so any changes to the reactive
                    // properties made before the click are used.
                    var loadLevelData = toLoadLevelData.Value;
                    gameModeVO.currentLevel = selectingLevel.Value;
                    new SceneLoaderByLevelData().LoadScene(loadLevelData, gameModeVO,0.5f);
                    
                }).AddTo(button);
            
            button.hitbox
                .OnPointerClickAsObservable()
                .Where(_ => Input.GetMouseButtonUp(0))
                .Where(_ => gameModeVO is LevelEditModeVO || gameModeVO is PracticeModeVO)
                .Subscribe(_ =>
                {
                    var loadLevelData = new LevelDataFileLoader().LoadFromResources(gameModeVO.GetLevelDataDirectory());
                    new SceneLoaderByLevelData().LoadScene(loadLevelData, gameModeVO,0.5f);
                    
                }).AddTo(button);
        }
    }
}
