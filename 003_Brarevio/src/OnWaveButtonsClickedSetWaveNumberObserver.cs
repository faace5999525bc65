/*
 * The minus button lowers the wave number but never below zero. The plus button raises it, first
 * appending a new wave when the number already points at the last one.
 */
using System.Collections.Generic;
using DalriVia.View;
using UniRx;
using UnityEngine;

public class OnWaveButtonsClickedSetWaveNumberObserver
{
    public static void Observe(
        ReactiveProperty<EnemyInformationVO> editingEnemyVO,
        LevelDataVO levelDataVO,
        DeprecatedGraphicViewModel waveMinusButton,
        DeprecatedGraphicViewModel wavePlusButton)
    {
        var observer = new GameObject("Observer");
        // wave-
        waveMinusButton.GetFlagOrInitialize(GraphicViewState.MouseClicked)
            .Where(b => b)
            .Subscribe(_ => 
            {
                levelDataVO.waveNumber.Value = Mathf.Max(levelDataVO.waveNumber.Value - 1, 0);
            })
            .AddTo(observer);

        // wave+
        wavePlusButton.GetFlagOrInitialize(GraphicViewState.MouseClicked)
            .Where(b => b)
            .Subscribe(_ => 
            {
                // The appended wave holds one Normal enemy and a resource built from zeros. With
                // three waves and waveNumber 2, a fourth wave is added and the number becomes 3,
                // so it still indexes an existing wave.
                if (levelDataVO.waveNumber.Value >= levelDataVO.OriginalWaves.Count - 1)
                {
                    List<EnemyInformationVO> enemies = new List<EnemyInformationVO>();
                    enemies.Add(new EnemyInformationVO(EnemyType.Normal, 0, 100, 0));
                    levelDataVO.OriginalWaves.Add(new WaveVO(enemies, new WaveResourceVO(0, 0, 0, 0)));
                }
                levelDataVO.waveNumber.Value ++;
            })
            .AddTo(observer);
    }
}
