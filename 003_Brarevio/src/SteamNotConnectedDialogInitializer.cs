/*
 * Wires the Steam-not-connected dialog at Start, after giving both buttons scale animation. A
 * pointer-down on reconnect reloads FirstScene, and one on shutdown quits the application; both
 * subscriptions end with this object.
 */
using MelroBex.View;
using UniRx;
using UnityEngine;
using UniRx.Triggers;
using UnityEngine.SceneManagement;

public class SteamNotConnectedDialogInitializer : MonoBehaviour, IView
{
    [SerializeField] private AnimationUIView reconnectButton;
    [SerializeField] private AnimationUIView offlineButton;
    [SerializeField] private AnimationUIView shutdownButton;

    void Start()
    {
        reconnectButton.SetAsScaleUI();
        reconnectButton.hitbox.OnPointerDownAsObservable().Subscribe(_ =>
        {
            SceneManager.LoadScene("FirstScene");
        }).AddTo(this);

        shutdownButton.SetAsScaleUI();
        shutdownButton.hitbox.OnPointerDownAsObservable().Subscribe(_ =>
        {
            Application.Quit();
        }).AddTo(this);
    }
}
