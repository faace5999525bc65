/*
 * Plays a unit's sounds in response to its notified state: a random spawn voice on Spawn, the
 * view's attack effect plus a random attack voice on Attack, and a random kill voice 0.05 s after
 * Kill. Every subscription, including the delayed one, is tied to the view, so nothing plays after
 * it is destroyed.
 */
using System;
using UniRx;

public class UEUnitVoiceObserver
{
    public static void Observe(UEUnitSoundView view, UEUnitVO vo)
    {
        vo.notifiedState
            .Where(s => s == UEUnitState.Spawn)
            .Subscribe(_ =>
            {
                SingletonMonoBehaviour<SoundManager>.Instance.GetVoicePlayer(vo.UnitType).PlayRandomly(VoiceType.Spawn, true, 0f);
            })
            .AddTo(view);

        vo.notifiedState
            .Where(s => s == UEUnitState.Attack)
            .Subscribe(_ =>
            {
                SingletonMonoBehaviour<SoundManager>.Instance.Play(view.attackSE, 0f, false);
                SingletonMonoBehaviour<SoundManager>.Instance.GetVoicePlayer(vo.UnitType).PlayRandomly(VoiceType.Attack, true, 0f);
            })
            .AddTo(view);

        vo.notifiedState
            .Where(s => s == UEUnitState.Kill)
            .Subscribe(_ =>
            {
                // Each Kill starts its own timer, so several kills in quick succession each queue
                // a voice.
                Observable.Timer(TimeSpan.FromSeconds(0.05f))
                    .Subscribe(t =>
                    {
                        SingletonMonoBehaviour<SoundManager>.Instance.GetVoicePlayer(vo.UnitType).PlayRandomly(VoiceType.Kill, true, 0f);
                    }).AddTo(view);
            })
            .AddTo(view);
    }
}
