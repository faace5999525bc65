/*
 * Plays enum-keyed sounds from a settings list that the subclass supplies, in one of two modes. In
 * per-type mode, Awake builds one preconfigured AudioSource for each enum value in the list, and
 * Play restarts that source. In single-source mode, one shared source is reconfigured on each
 * Play, so a new sound cuts off the current one. Every created source outputs to the same mixer
 * group.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class AudioPlayer<T> : MonoBehaviour where T : System.Enum
{
    [SerializeField] private bool isSingleSource;
    [SerializeField] private UnityEngine.Audio.AudioMixerGroup mixerGroup;

    [HideInInspector] private Dictionary<T, AudioSource> sources = new Dictionary<T, AudioSource>();
    private AudioSource singleSource;

    protected abstract AudioListSO<T> GetAudioListSO();

    private void Awake()
    {
        sources = new Dictionary<T, AudioSource>();

        if (isSingleSource == false)
        {
            ((T[])System.Enum.GetValues(typeof(T))).ToList().ForEach(t =>
            {
                // An enum value that is missing from the list, or mapped to null, gets no source,
                // and Play does nothing for it.
                if (GetAudioListSO().infos.ContainsKey(t))
                {
                    var info = GetAudioListSO().infos[t];

                    if (info != null)
                    {
                        var source = AddAudioSource(info);
                        source.outputAudioMixerGroup = mixerGroup;
                        sources.Add(t, source);
                    }
                }
            });
        }
        else
        {
            // No settings are applied to this source until the first Play.
            singleSource = gameObject.AddComponent<AudioSource>();
            singleSource.outputAudioMixerGroup = mixerGroup;
            singleSource.playOnAwake = false;
        }
    }

    private AudioSource AddAudioSource(AudioInfo<T> info)
    {
        var source = gameObject.AddComponent<AudioSource>();
        SetInfoToSource(source, info);
        source.playOnAwake = false;
        return source;
    }

    /// <summary>
    /// delay is in seconds and is passed to PlayDelayed.
    /// </summary>
    public void Play(T type, float delay = 0f)
    {
        if (isSingleSource)
        {
            PlaySingleSource(type, delay);
        }
        else
        {
            PlayMultipledSource(type, delay);
        }
    }

    private void SetInfoToSource(AudioSource source, AudioInfo<T> info)
    {
        source.loop = info.isLoop;
        source.volume = info.volume;

        source.clip = info.clip;
    }

    private void PlaySingleSource(T type, float delay = 0f)
    {
        var infos = GetAudioListSO().infos;
        if (infos.ContainsKey(type))
        {
            // Stopping first lets the clip, loop and volume be swapped before the new sound
            // starts.
            singleSource.Stop();
            SetInfoToSource(singleSource, infos[type]);
            singleSource.PlayDelayed(delay);
        }
    }

    private void PlayMultipledSource(T type, float delay = 0f)
    {
        if (sources.ContainsKey(type))
        {
            // Stopping and replaying restarts a sound that is already playing instead of layering
            // a second copy.
            sources[type].Stop();
            sources[type].PlayDelayed(delay);
        }
    }
}
