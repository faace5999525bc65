/*
 * Holds one sound's playback settings keyed by an enum value, plus a serializable parsed form that
 * From copies into it.
 */
using UnityEngine;

public class AudioInfo<T> where T : System.Enum
{
    public T type;
    public bool isLoop;
    public float volume;
    public AudioClip clip;

    /// <summary>
    /// Leaves clip null, so the clip has to be assigned separately.
    /// </summary>
    public static AudioInfo<T> From(ParsingAudioInfo<T> from)
        => new AudioInfo<T>()
        {
            type = from.type,
            isLoop = from.isLoop,
            volume = from.volume,
        };
}

[System.Serializable]
public class ParsingAudioInfo<T> where T : System.Enum
{
    public int id;
    public T type;
    public bool isLoop;
    public float volume;
}
