// Stand-in for Unity's AudioSource, written for this project. Nothing is heard: the source keeps its clip and
// settings, and whether it plays (from PlayDelayed until Stop, or until the clip has run unless it loops).
using UnityEngine.Audio;

namespace UnityEngine
{
    public partial class AudioSource : Behaviour
    {
        bool playing;
        /// <summary>Unscaled time the clip starts (audio ignores timeScale).</summary>
        float startsAt;

        [field: SerializeField] public AudioClip clip { get; set; }

        [field: SerializeField] public float volume { get; set; } = 1f;

        [field: SerializeField] public bool loop { get; set; }

        [field: SerializeField] public bool playOnAwake { get; set; } = true;

        [field: SerializeField] public AudioMixerGroup outputAudioMixerGroup { get; set; }

        /// <summary>Plays the clip from the start after the delay in seconds; a source already playing restarts.</summary>
        public void PlayDelayed(float delay)
        {
            if (clip == null)
            {
                playing = false;
                return;
            }
            playing = true;
            startsAt = Time.unscaledTime + Mathf.Max(0f, delay);
        }

        public void Stop() => playing = false;

        /// <summary>True from PlayDelayed (its delay included) until Stop, or until the clip has run unless it loops.</summary>
        public bool isPlaying
        {
            get
            {
                if (!playing || clip == null || !isActiveAndEnabled) return false;
                if (loop) return true;
                return Time.unscaledTime < startsAt + clip.length;
            }
        }
    }
}
