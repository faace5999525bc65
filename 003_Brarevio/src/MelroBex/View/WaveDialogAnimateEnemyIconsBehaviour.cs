/*
 * Plays a wave announcement. It shows the text and shield dialogs and rebuilds one enemy icon per
 * listed type, each with a staggered jump-in. Timers then close the dialogs and destroy this
 * GameObject, and a click on the shield image closes the dialogs early. Icon subscriptions end
 * with each icon; the rest end with this behaviour.
 */
using UnityEngine;
using TMPro;
using UniRx;
using UniRx.Triggers;
using System;
using System.Linq;
using System.Collections.Generic;
using DalriVia.View;

namespace MelroBex.View
{
    public class WaveDialogAnimateEnemyIconsBehaviour : MonoBehaviour
    {
        [SerializeField] private DeprecatedShowableViewModel baseDialog;
        [SerializeField] private DeprecatedShowableViewModel textDialog;
        [SerializeField] private TextMeshProUGUI text;
        [SerializeField] private Transform enemyIconsParent;
        [SerializeField] private GameObject originalEnemyIconDialogBase;
        [SerializeField] private float delay;
        [SerializeField] private float duration;
        [SerializeField] private DeprecatedShowableViewModel destroyShieldDialog;
        public void Animate(string str, List<EnemyType> enemyTypes)
        {
            // The time scale read at the start stretches both timers; at 0.5 the dialogs close
            // after 1.1 s and the object is destroyed after 2 s.
            var timeScale = Time.timeScale;
            destroyShieldDialog.IsShown.Value = true;
            // Clicks count only when the left mouse button was released this frame.
            destroyShieldDialog.GetComponent<UnityEngine.UI.Image>().OnPointerClickAsObservable().Where(_=>Input.GetMouseButtonUp(0))
            .Subscribe(_=>
            {
                baseDialog.IsShown.Value            = false;
                destroyShieldDialog.IsShown.Value   = false;

            })
            .AddTo(this);

            textDialog.IsShown.Value = true;
            text.text = str;
            foreach(Transform child in enemyIconsParent)
            {
                // Destroy is deferred to the end of the frame, so removing children while
                // iterating them does not disturb the loop.
                Destroy(child.gameObject);
            }

            // With duration 1 and four enemies, interval is 0.25. An empty list creates no icons,
            // so the interval is never used.
            var interval = duration / enemyTypes.Count;
            Enumerable.Range(0, enemyTypes.Count).ToList().ForEach(i=>
            {
                var enemyType   = enemyTypes[i];
                var icon        = Instantiate(originalEnemyIconDialogBase).gameObject;
                var image       = icon.GetComponent<UnityEngine.UI.Image>();
                var whiteColor  = Color.white;
                whiteColor.a    = 0;
                // The icon starts fully transparent and turns white a frame later, once the jump
                // behaviour is attached.
                image.color     = whiteColor;
                image.sprite    = SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.enemyIconsSO.enemyIcons[enemyType];
                icon.transform.SetParent(enemyIconsParent);
                icon.gameObject.SetActive(true);
                Observable.NextFrame().Subscribe(_=>
                {
                    image.color = Color.white;
                    var model = icon.AddComponent<DeprecatedShowableViewModel>();
                    var jumpBehaviour = icon.AddComponent<OnDialogShowAndHideTweenJumpBehaviour>();
                    jumpBehaviour.model = model;
                    jumpBehaviour.showDistance = Vector3.up * 100;
                    jumpBehaviour.showDuration = 0.5f;
                    // Delays run delay, delay+interval, delay+2×interval and so on, in list order.
                    jumpBehaviour.showDelay = delay + interval * i;
                    jumpBehaviour.ignoreTimeScale = true;
                    model.IsShown.Value = true;
                })
                .AddTo(icon);
            });

            originalEnemyIconDialogBase.gameObject.SetActive(false);

            Observable.Timer(TimeSpan.FromSeconds(2.2 * timeScale)).Subscribe(__=>
            {
                destroyShieldDialog.IsShown.Value = false;
                baseDialog.IsShown.Value = false;
            })
            .AddTo(this);

            Observable.Timer(TimeSpan.FromSeconds(4f * timeScale)).Subscribe(__=>
            {
                Destroy(gameObject);
            })
            .AddTo(this);

        }
    }
}
