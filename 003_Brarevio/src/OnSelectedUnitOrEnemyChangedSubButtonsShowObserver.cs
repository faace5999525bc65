/*
 * Whenever the selected unit or the selected enemy changes, the sub buttons are re-evaluated. Only
 * buttons whose info state is Progress stay visible, and the chosen unit or enemy itself plays no
 * part.
 */
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using System.Linq;
using Brarevio.UI;

internal class OnSelectedUnitOrEnemyChangedSubButtonsShowObserver
{
    internal static void Observe(Dictionary<LevelSelectSubButtonType, TextButtonView> subButtons,
            Dictionary<LevelSelectSubButtonType, LevelSelectButtonInfo> subButtonsInfo,
            ReactiveProperty<UnitType> selectedUnitTypeInfo, 
            ReactiveProperty<EnemyType> selectedEnemyTypeInfo)
    {
        // This new empty scene object owns both subscriptions, so they end only if it is
        // destroyed.
        var gameObject = new GameObject("Observer");

        selectedUnitTypeInfo.Subscribe(_ =>
        {
            // Iterates the info dictionary and indexes subButtons, so each info key must also be a
            // button key or a KeyNotFoundException is thrown.
            subButtonsInfo.ToList().ForEach(kvp =>
            {
                subButtons[kvp.Key].gameObject.SetActive(kvp.Value.state == KFLevelSelectState.Progress);
            });
        })
        .AddTo(gameObject);

        selectedEnemyTypeInfo.Subscribe(_ =>
        {
            subButtonsInfo.ToList().ForEach(kvp =>
            {
                subButtons[kvp.Key].gameObject.SetActive(kvp.Value.state == KFLevelSelectState.Progress);
            });
        })
        .AddTo(gameObject);
    }
}
