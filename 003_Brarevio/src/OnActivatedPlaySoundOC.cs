/*
 * Plays a sound effect, after the set delay, each time the object is enabled, and once more in
 * Awake when playOnAwake is set.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;

public class OnActivatedPlaySoundOC : MonoBehaviour
{
    [SerializeField] private SE se;

    [SerializeField] private float delay;

    [SerializeField] private bool playOnAwake;

    private void Awake()
    {
        gameObject.OnEnableAsObservable()
            .Subscribe(_ =>
            {
                SingletonMonoBehaviour<SoundManager>.Instance.Play(se,delay);
            })
            .AddTo(this);

		if (playOnAwake)
		{
			SingletonMonoBehaviour<SoundManager>.Instance.Play(se, delay);
			
		}
    }
}
