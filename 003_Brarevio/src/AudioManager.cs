/*
 * Singleton component that gives global access to the sound-effect player.
 */
using UnityEngine;

public class AudioManager : SingletonMonoBehaviour<AudioManager>
{
    public SEAudioPlayer sePlayer;
}
