/*
 * Plays each BGM value the property emits through the sound manager, including its current value
 * at subscription, for the current scene's lifetime.
 */
using UniRx;
using DalriVia;

internal class OnCurrentBGMChangedPlayBGMObserver
{
    internal static void Observe(UniRx.ReactiveProperty<BGM> currentBGM)
    {
        currentBGM
            .Subscribe(bgm => SingletonMonoBehaviour<SoundManager>.Instance.Play(bgm, 0f))
            .AddTo(Brarevio.Framework.CurrentSceneObserver.Observer);
    }
}
