/*
 * Each time the game state enters Unit, builds a banner for the next wave, numbered from one. The
 * enemy types of the current original wave go to a dialog that animates their icons. The dialog
 * gets its own overlay canvas, which is destroyed once the dialog is.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using MelroBex.View;
using System;
using System.Linq;
using LapinerTools.Steam.UI;
using Brarevio.Framework;

public class OnGameStateIsUnitShowWaveNumberObserver
{
    public void Observe(Transform levelCanvasTransform, GameStateVO gameStateVO, LevelDataVO levelDataVO)
    {
        GameObject observer = new GameObject("Observer");
        gameStateVO.gameState
            .Where(s => s == GameState.Unit)
            .Subscribe(_ =>
            {
                int nextWaveNum = levelDataVO.waveNumber.Value + 1;
                int totalWaveNum = levelDataVO.OriginalWaves.Count;
                // With three original waves, waveNumber 0 shows Wave 1/3 and waveNumber 2 shows
                // Final Wave!.
                string dialogText = nextWaveNum == totalWaveNum ? "Final Wave!" : $"Wave {nextWaveNum}/{totalWaveNum}";
                var waveEnemies = levelDataVO.GetCurrentOriginalWave().EnemyInformationVOs
                        .Select(i => i.type).ToList();

                var canvas = UnityEngine.Object.Instantiate(SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.canvasSO.Get(CanvasType.Overlay));
                var model = UnityEngine.Object.Instantiate(SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.dialogsSO.Get(ShowableType.WaveDialog));
                model.transform.SetParent(canvas.transform);
                model.transform.localPosition = Vector3.zero;
                model.SetInitialPosition(Vector3.zero);
                model.GetComponent<WaveDialogAnimateEnemyIconsBehaviour>().Animate(dialogText, waveEnemies);
                model.OnDestroyAsObservable().Subscribe(_2 => 
                {
                    UnityEngine.Object.Destroy(canvas.gameObject);
                })
                .AddTo(canvas);
            })
            .AddTo(observer);
    }
}
