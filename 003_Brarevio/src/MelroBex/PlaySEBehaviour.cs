/*
 * Plays the configured sound effect delay seconds after Execute is called, passing isInterupt
 * through to SoundManager.Play. Each call starts its own timer, so calls in quick succession each
 * play once.
 */
using System;
using Brarevio.Framework;
using UniRx;
using UnityEngine;

namespace MelroBex
{
    public class PlaySEBehaviour : MonoBehaviour, IExecutableBehaviour
    {
        [SerializeField] private SE se;
        [SerializeField] private float delay;
        [SerializeField] private bool isInterupt;
        public void Execute()
        {
            Observable.Timer(TimeSpan.FromSeconds(delay))
                .Subscribe(_ =>
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.Play(se, 0, isInterupt);
                });
        }
    }
}
