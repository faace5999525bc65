/*
 * Sound player keyed by SystemVoice values, adding no behaviour.
 */
using UnityEngine;

public class SystemVoicePlayer : SoundPlayer<SystemVoice>
{
    [SerializeField] private SystemVoice systemVoiceName;
}
