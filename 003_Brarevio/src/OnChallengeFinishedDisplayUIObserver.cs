/*
 * On each change to the clear or fail state, plays the matching sound and instantiates and plays
 * the matching UI. It hides that UI once the state moves to any other value. The outer
 * subscriptions belong to a new empty GameObject named Observer and last until it is destroyed;
 * each inner one lasts as long as its UI.
 */
using Brarevio.Framework;
using UniRx;
using UnityEngine;

public class OnChallengeFinishedDisplayUIObserver
{
    public void Observe(GameStateVO gameStateVO)
    {
        var gameObject = new GameObject("Observer");
        gameStateVO.gameState.Where(s => s == GameState.Clear).Subscribe(_ =>
        {
            SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.LevelClear);
            var ui = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate(UIType.LevelClear, Vector3.zero, Quaternion.identity);
            ui.Play();

            gameStateVO.gameState.Where(s => s != GameState.Clear)
                .Subscribe(_2 => ui.gameObject.SetActive(false)).AddTo(ui);
            
        }).AddTo(gameObject);
        
        gameStateVO.gameState.Where(s => s == GameState.Fail).Subscribe(_ =>
        {
            SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.LevelFail);
            var ui = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate(UIType.LevelFail, Vector3.zero, Quaternion.identity);
            ui.Play();
            
            gameStateVO.gameState.Where(s => s != GameState.Fail)
                .Subscribe(_2 => ui.gameObject.SetActive(false)).AddTo(ui);
        }).AddTo(gameObject);

    }
}
