/*
 * Singleton that routes sound playback and volume. BGM, system voice and SE requests go to their
 * own players, and voice players are looked up per unit type. At Start it sets looping and default
 * volumes on the BGM and voice sources, then subscribes to the three volume settings so each
 * change is written to its mixer parameter.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;

public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    [SerializeField] private UnityEngine.Audio.AudioMixer audioMixer;
    /// <summary>
    /// A setting at or below this value is treated as mute, so -25 is sent to the mixer as
    /// silentVolume, -80.
    /// </summary>
    private float minVolume = -20f;
    private float silentVolume = -80f;
    [SerializeField] private float defaultBgmVolume;
    [SerializeField] private float defaultVoiceVolume;
    [SerializeField] private SE seName;
    [SerializeField] private SoundList seList;
    [SerializeField] private BGMPlayer bgmPlayer;
    [SerializeField] private SystemVoicePlayer systemVoicePlayer;
    [SerializeField] private List<VoicePlayer> voicePlayers;
    [SerializeField] private Dictionary<UnitType, VoicePlayer> dlcVoicePlayers;

    void Start()
    {
        AudioSource source = bgmPlayer.GetSource()
            ;
        source.loop = true;
        source.volume = defaultBgmVolume;
        voicePlayers.ForEach(v =>
        {
            AudioSource voiceSource = v.GetSource();
            voiceSource.loop = false;
            voiceSource.volume = defaultVoiceVolume;
        });

        // Each change to a volume setting is forwarded to the matching mixer parameter through the
        // setters below.
        SingletonMonoBehaviour<OutGameSettingsVO>.Instance.bgmVolume
            .Subscribe(v => SetBGMVolume(v));
        SingletonMonoBehaviour<OutGameSettingsVO>.Instance.seVolume
            .Subscribe(v => SetSEVolume(v));
        SingletonMonoBehaviour<OutGameSettingsVO>.Instance.voiceVolume
            .Subscribe(v => SetVoiceVolume(v));
    }

    void SetBGMVolume(float volume)
    {
        if (volume <= minVolume)
        {
            volume = silentVolume;
        }

        audioMixer.SetFloat("BGMVol", volume);
    }

    public void SetSEVolume(float volume)
    {
        if (volume <= minVolume)
        {
            volume = silentVolume;
        }

        audioMixer.SetFloat("SEVol", volume);
    }

    public void SetVoiceVolume(float volume)
    {
        if (volume <= minVolume)
        {
            volume = silentVolume;
        }

        audioMixer.SetFloat("VoiceVol", volume);
    }

    public void Play(BGM bgm, float delay=0)
    {
        bgmPlayer.Play(bgm, delay);
    }

    public void Play(SystemVoice systemVoice, float delay = 0)
    {
        systemVoicePlayer.Play(systemVoice, delay);
    }

    public void Play(SE se, float delay = 0, bool isInterupt = false)
    {
        // The SE enum value indexes the SoundList; a value past its end falls back to the last
        // source because max is true.
        AudioSource source = seList.GetAudioSource((int) se, true);
        // A slot with no clip is skipped without playing anything.
        if(source.clip == null)
        {
            return;
        }
        // With isInterupt set, whatever this source is playing is stopped before the delayed play.
        if (isInterupt)
        {
            source.Stop();
        }
        source.PlayDelayed(delay);
    }

    public VoicePlayer GetVoicePlayer(UnitType type)
    {
        // When the skin pack is enabled, a unit type's DLC player wins; with the pack off, or a
        // type missing from dlcVoicePlayers, the enum value indexes voicePlayers.
        if(SingletonMonoBehaviour<OutGameSettingsVO>.Instance.IsDLCSkinPack1Enabled)
        {
            if(dlcVoicePlayers.TryGetValue(type, out VoicePlayer dlcVoicePlayer))
            {
                return dlcVoicePlayer;
            }
        }
        return voicePlayers[(int)type];
    }
}
