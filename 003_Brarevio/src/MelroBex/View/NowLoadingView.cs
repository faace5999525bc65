/*
 * Drives a loading screen. A timer cycles the dots after Now Loading, and a toggle is kept in step
 * with the DLC skin pack flag in the OutGameSettingsVO singleton; Initialize starts both. A dialog
 * is shown or hidden by scaling. InitializeShowDialogBehaviour must run before ShowDialog because
 * it sets tweenable, and it starts the dialog hidden.
 */
using System.Linq;
using UnityEngine;
using Brarevio.Framework;
using System;
using UnityEngine.UI;
using UniRx;
using Sirenix.OdinInspector;
using TMPro;
using DalriVia.View;

namespace MelroBex.View
{
    public class NowLoadingView : SerializedMonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI text;
        private string prefix = "Now Loading";
        private IntReactiveProperty count = new IntReactiveProperty(0);
        public GraphicViewModel okButton;
        public Toggle skin1Button;
        public Image skin1ButtonBackground;
        public TextMeshProUGUI skin1Text;

        public IToggable togglable;
        private ITweenable tweenable;
        public void Initialize()
        {
            Observable.Interval(TimeSpan.FromSeconds(0.4f)).Subscribe(_=>
            {
                count.Value++;
                // Every 0.4 s the count steps 0, 1, 2, 3 and then wraps to 0, so the label shows
                // zero to three dots.
                count.Value %= 4;
            }).AddTo(this);

            count.Subscribe(c=>
            {
                text.text = prefix + string.Concat(Enumerable.Repeat(".", c));
            });


            // ObserveEveryValueChanged polls each frame and emits only on change, so this binding
            // and the reverse one below settle after one round trip instead of looping.
            skin1Button.ObserveEveryValueChanged(b=>b.isOn)
            .Subscribe(b =>
            {
                    skin1Text.text = b ? "ON" : "OFF";
                    skin1ButtonBackground.color = b ? Color.green : Color.white;
                    SingletonMonoBehaviour<OutGameSettingsVO>.Instance.IsDLCSkinPack1Enabled = b;
            })
            .AddTo(this);

            SingletonMonoBehaviour<OutGameSettingsVO>.Instance
            .ObserveEveryValueChanged(vo=>vo.IsDLCSkinPack1Enabled)
            .Subscribe(b=>
            {
                skin1Button.isOn = b;
            })
            .AddTo(this);

        }


        [Button]
        public void InitializeShowDialogBehaviour()
        {
            togglable = GetComponentInChildren<IToggable>();
            tweenable = GetComponentInChildren<ITweenable>();

            togglable.ToggleSubject
            .Subscribe(b=>
            {
                ShowDialog(b);
            })
            .AddTo(this);
            ShowDialog(false);
        }

        [Button]
        void ShowDialog(bool isShown)
        {
            if(isShown)
            {
                tweenable.ScaleParent.localScale = Vector3.one;
            }
            else
            {
                // Scale zero hides the dialog without deactivating it.
                tweenable.ScaleParent.localScale = Vector3.zero;
            }
        }
    }
}
