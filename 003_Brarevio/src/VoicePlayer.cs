/*
 * Plays one of three random clips for a voice type, unless a voice is already playing and
 * interrupting is off.
 */
using UnityEngine;

/// <summary>
/// ボイス再生クラス
/// </summary>
public class VoicePlayer : SoundPlayer<VoiceType>
{
    [SerializeField] private VoiceType voiceName;

    /// <summary>
    /// ランダムでボイスを再生する
    /// </summary>
    /// <param name="type">ボイスの種類</param>
    /// <param name="isInterrupt">再生中に割り込んで再生する場合はtrue</param>
    /// <param name="delay">再生ディレイ</param>
    public void PlayRandomly(VoiceType type, bool isInterrupt = false, float delay = 0.0F)
    {
        if (!isPlaying() || isInterrupt)
        {
            // Clips are stored three per type, so type 2 uses index 6, 7 or 8. A null slot plays
            // nothing.
            var i = (int)type * 3 + Random.Range(0, 3);
            if (clips[i] != null)
            {
                PlayByIndex(i, delay);
            }
        }
    }
}
