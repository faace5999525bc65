/*
 * Plays enum-named sounds: Awake builds one AudioSource per enum value from the subclass's clip
 * table and settings table, and Play starts the matching source after an optional delay in
 * seconds.
 */
using UnityEngine;
using UniRx;
using UniRx.Async;
using UniRx.Async.Triggers;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace Brarevio.Framework
{
    public abstract class AbstractAudioPlayer<T>
        : MonoBehaviour
        where T : Enum
    {
        [SerializeField]
        private UnityEngine.Audio.AudioMixer mixer;

        private Dictionary<T, AudioSource> sources = new Dictionary<T, AudioSource>();

        protected abstract AbstractLocalAssetsSO<AudioClip, T> AudioClipsSO { get; }
        protected abstract AbstractGoogleSpreadSheetSO<AudioInfo, T> AudioInfoSO { get; }

        private void Awake()
        {
            sources = new Dictionary<T, AudioSource>();
            // Every enum value gets a source even without a clip or settings row; a missing row
            // falls back to AudioInfo defaults, volume 1 and no loop.
            Enum.GetValues(typeof(T)).Cast<T>().ToList().ForEach(e =>
            {
                var info = AudioInfoSO.GetByEnum(e) ?? new AudioInfo();
                var source = gameObject.AddComponent<AudioSource>();
                source.clip = AudioClipsSO.GetByEnum(e);
                // Uses the first group FindMatchingGroups returns for the row's mixer string, or
                // null when it returns none.
                source.outputAudioMixerGroup = mixer.FindMatchingGroups(info.mixer).FirstOrDefault();
                source.volume = info.volume;
                source.loop = info.isLoop;
                source.playOnAwake = false;
                sources.Add(e, source);
            });
        }

        public void Play(T e, float delay = 0f)
        {
            if (sources.TryGetValue(e, out var source))
            {
                source.PlayDelayed(delay);
            }
        }
    }
}
