/*
 * Registers a subscription that, whenever game state becomes Fail, spawns the level-clear UI with
 * every Text set to "Finish!!", plays it and the clear sound, tied to a new GameObject.
 */
using System.Linq;
using Brarevio;
using UniRx;
using UnityEngine;

public class LevelEditEndlessEndUseCase
{
    public void Initialize(GameStateVO gameStateVO)
    {
        var observerObject = new GameObject("Observer");
        gameStateVO.gameState.Where(s => s == GameState.Fail).Subscribe(_ =>
        {
            var ui = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate(UIType.LevelClear, Vector3.zero, Quaternion.identity);
            ui.GetComponentsInChildren<UnityEngine.UI.Text>().ToList().ForEach(t => t.text = "Finish!!");
            ui.Play();
            SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.LevelClear);
        }).AddTo(observerObject);
    }
}
