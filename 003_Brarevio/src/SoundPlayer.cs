/*
 * Base for players that turn a key of type T into a clip index through GetIndex and play that clip
 * on a single AudioSource, stopping the current sound first.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract partial class SoundPlayer<T> : MonoBehaviour
{
    [SerializeField] protected List<AudioClip> clips;

    [SerializeField] private AudioSource source;

    public void Play(T type, float delay=0.0f)
    {
        source.Stop();
        source.clip = clips[GetIndex(type)];
        source.PlayDelayed(delay);
    }

    public void PlayByIndex(int index, float delay = 0.0f)
    {
        source.Stop();
                
        // An index past the end leaves the source stopped, still holding its previous clip.
        if (index < clips.Count)
        {
            source.clip = clips[index];
            source.PlayDelayed(delay);
        }
    }

    public AudioSource GetSource()
    {
        return source;
    }

    protected bool isPlaying()
    {
        return source.isPlaying;
    }
}
