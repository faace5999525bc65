using UniRx;
using UniRx.Triggers;
using UnityEngine;

public class AudioManagerCaller : MonoBehaviour
{
    [SerializeField] private AudioSE seType;
    [SerializeField] private float delay;

    private void Awake()
    {
        // Plays the sound effect every time the object is enabled, not only the first time.
        this.OnEnableAsObservable()
            .Subscribe(_ =>
            {
                Play(delay);
            })
            .AddTo(this);
        // The first enable came while the trigger was being added, before the subscription, so
        // it is played here.
        Play(delay);
    }

    public void Play(float delay)
    {
        AudioManager.Instance.sePlayer.Play(seType, delay);
    }
}
