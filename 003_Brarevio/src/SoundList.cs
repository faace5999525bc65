/*
 * Gathers the AudioSource components on its GameObject at Awake and hands them out by index,
 * falling back to the last one.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SoundList : MonoBehaviour
{
    [SerializeField] private SE se;

    [SerializeField] private VoiceType voice;

    [SerializeField] private SystemVoice systemVoice;

    private List<AudioSource> sources;

    void Awake()
    {
        sources = GetComponents<AudioSource>().ToList() ;
    }

    /// <summary>
    /// An out-of-range num returns the last source when max is true and null otherwise; with 5
    /// sources, num 7 gives sources[4] or null.
    /// </summary>
    public AudioSource GetAudioSource(int num, bool max)
    {
        if (0 <= num && num < sources.Count)
        {
            return sources[num];
        }

        if (max)
        {
            return sources.Last();
        }

        return null;
    }

    public void SetVolume(float volume)
    {
        sources.ForEach(s => s.volume = volume);
    }
}
