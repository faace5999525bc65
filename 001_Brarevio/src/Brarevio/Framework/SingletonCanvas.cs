/*
 * Persistent canvas offering full-screen colour shields and fades, letterbox fades, and a debug
 * panel that loads a scene by typed class name. Shields are child Images the caller must destroy,
 * and fades are DOTween colour tweens whose completion runs the given callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using DG.Tweening;

namespace Brarevio.Framework
{
    // 全シーンで存在できるキャンバス
    public class SingletonCanvas : SingletonMonoBehaviour<SingletonCanvas>
    {
        [SerializeField]
        private Transform letterBoxParent;

        [SerializeField]
        private Transform debugCanvas;

        [SerializeField]
        private InputField loadSceneNameInput;

        [SerializeField]
        private Button loadSceneButton;

        private List<Image> letterBoxImages;
        
        private void Awake()
        {
            base.Awake();
            // Letterbox images start transparent and the debug panel hidden; FadeLetterBox later
            // changes the letterbox colour.
            letterBoxImages = letterBoxParent.GetComponentsInChildren<Image>().ToList();
            var transparent = new Color(0, 0, 0, 0);
            letterBoxImages.ForEach(l => l.color = transparent);
            debugCanvas.gameObject.SetActive(false);

            // A click builds the named scene-data object by reflection and passes it to
            // OutGameController.SetCurrentSceneData.
            loadSceneButton
                .OnPointerClickAsObservable()
                .Subscribe(_ =>
                {
                    // The input must name a type in Brarevio.Example within Assembly-CSharp;
                    // otherwise GetType returns null and CreateInstance throws.
                    var sceneData = (AbstractSceneData)Activator.CreateInstance(System.Reflection.Assembly.Load("Assembly-CSharp").GetType("Brarevio.Example." + loadSceneNameInput.text));
                    Brarevio.Example.OutGameController.Instance.SetCurrentSceneData(sceneData);
                });
        }

        public Image AddShield(Color color)
        {
            var shield = new GameObject("TransparentShield");
            var rect = shield.AddComponent<RectTransform>();
            rect.SetParent(transform);
            rect.localPosition = Vector3.zero;
            // 5000 units on each side, centred on the canvas, so the shield covers the whole view
            // at ordinary resolutions.
            rect.sizeDelta = Vector2.one * 5000;
            var image = shield.AddComponent<Image>();
            image.color = color;
            return image;
        }

        /// <summary>
        /// Adds a shield in the from colour and tweens it to the to colour after delay seconds over
        /// duration seconds; the returned image stays in place, so the caller destroys it, as the
        /// scene data classes do from callback.
        /// </summary>
        public Image AddFadeShield(
            Color from,
            Color to,
            float duration,
            float delay,
            Ease ease,
            Action callback)
        {
            var image = AddShield(from);
            image
                .DOColor(to, duration)
                .SetDelay(delay)
                .SetEase(ease)
                .OnComplete(() => callback());
            return image;
        }

        public void FadeLetterBox(
            Color from,
            Color to,
            float duration,
            float delay,
            Ease ease,
            Action callback)
        {
            // Each letterbox image gets its own tween and OnComplete, so callback runs once per
            // image: with two images it runs twice.
            letterBoxImages.ForEach(image =>
            {
                image.color = from;
                image
                    .DOColor(to, duration)
                    .SetDelay(delay)
                    .SetEase(ease)
                    .OnComplete(() => callback());
            });
        }

        public void ToggleDebugCanvas()
        {
            debugCanvas.gameObject.SetActive(!debugCanvas.gameObject.activeSelf);
        }
    }
}
