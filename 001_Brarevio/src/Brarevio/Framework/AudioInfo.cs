/*
 * Per-sound playback settings; the audio player uses a default instance, volume 1 and no loop, for
 * sounds without a row.
 */
using UniRx;
using UniRx.Async;
using System;
using UnityEngine;
using Brarevio.Framework;

namespace Brarevio.Framework
{
    [Serializable]
    public class AudioInfo
    {
        public AudioClip clip;
        public bool isLoop = false;
        public float volume = 1.0f;
        public string mixer = "";
    }
}
