/*
 * In practice mode a clear or fail is not final: the last command on the stack is undone and the
 * state is forced back to Unit. Each entry into Unit, including that forced one, plays the
 * next-wave sound and shows a Practice!! banner.
 */
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class PracticeModeUseCase
{
    public void Initialize(GameStateVO gameStateVO, CommandStackVO commandStackVO)
    {
        var observer = new GameObject("Observer");
        gameStateVO.gameState
            .Where(s => s == GameState.Clear || s == GameState.Fail)
            .Subscribe(_ =>
            {
                commandStackVO.Undo();
                gameStateVO.gameState.Value = GameState.Unit;
            })
            .AddTo(observer);

        gameStateVO.gameState
            .Where(s => s == GameState.Unit)
            .Subscribe(_ =>
            {
                SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.NextWave);
                var ui = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate(UIType.WaveStart, Vector3.zero, Quaternion.identity);
                ui.GetComponentsInChildren<Text>().ToList().ForEach(t => t.text = $"Practice!!");
                ui.Play();
            })
            .AddTo(observer);
    }
}
