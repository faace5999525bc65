/*
 * Wires the level select screen to one shared KFLevelSelectState property. Clicks on menu buttons
 * push states, and separate subscribers show the matching menu and dialog, highlight the button
 * and set the title text. The settings observers seed selectors and sliders from stored values,
 * then write user changes back into reactive properties. Each subscription is tied either to a
 * fresh "Observer" GameObject or to the component it drives, so it ends when that object is
 * destroyed.
 */
using System.Linq;
using DG.Tweening;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DalriVia.View;
using Steamworks;
using TMPro;


namespace Brarevio.UI
{
    internal class MenuActivateObserver
    {
        internal static void Observe(ReactiveProperty<KFLevelSelectState> state, Dictionary<KFLevelSelectState, Transform>  menues)
        {
            // The subscription is disposed only when this new GameObject is destroyed, so it
            // outlives the method call.
            var observer = new GameObject("Observer");
            state
                .Where(s => s != KFLevelSelectState.Start)
                .Subscribe(s =>
                {
                    // Every non-null menu is hidden first, then only the state's menu is shown.
                    // Each state other than Start needs a menu with a DOTweenAnimation, or the
                    // lookup or the restart throws.
                    menues.Values
                        .Where(m => m != null)
                        .ToList()
                        .ForEach(m => m.gameObject.SetActive(false));
                    var menu = menues[s];
                    menu.gameObject.SetActive(true);
                    menu.GetComponent<DOTweenAnimation>().DORestart();
                })
                .AddTo(observer);
        }
    }

    internal class OnMenuButtonsClickedStateChangeObserver
    {
        internal static void Observe(ReactiveProperty<KFLevelSelectState> state, Dictionary<KFLevelSelectState, Button> menuButtons)
        {
            var observer = new GameObject("Observer");
            menuButtons.ToList()
                .Where(kvp => kvp.Key != KFLevelSelectState.Start)
                .ToList()
                .ForEach(kvp =>
                {
                    kvp.Value.OnPointerClickAsObservable()
                        .Where(_ => Input.GetMouseButtonUp(0))
                        .Subscribe(_ =>
                        {
                            // Force-notify re-runs every subscriber even when the clicked state is
                            // already current, so menus and dialogs restart their tweens.
                            state.SetValueAndForceNotify(kvp.Key);
                        })
                        .AddTo(observer);
                });
            state
                .Where(s => s != KFLevelSelectState.Start)
                .Subscribe(s =>
                {
                    // All buttons return to white before the current one is tinted, so only the
                    // current state's button keeps the active color.
                    menuButtons.Values
                        .Where(b => b != null)
                        .ToList()
                        .ForEach(b => b.GetComponentInChildren<Image>().color = Color.white);
                    // Each state other than Start needs a button in the dictionary, or the indexer throws.
                    menuButtons[s].GetComponentInChildren<Image>().color = MyUtility.Instance.GetButtonActiveColor();
                })
                .AddTo(observer);
        }
    }

    internal class OnStateChangedMenuTextChangeObserver
    {
        internal static void Observe(ReactiveProperty<KFLevelSelectState> state, TextMeshProUGUI menuText)
        {
            // Only the states in this table change the text; Start and ExtraChallenge have no name.
            var names = new Dictionary<KFLevelSelectState, string>()
            {
                {KFLevelSelectState.Progress, "ホーム"},
                {KFLevelSelectState.Challenge, "チャレンジ"},
                {KFLevelSelectState.Endless, "エンドレス"},
                {KFLevelSelectState.Practice, "プラクティス"},
                {KFLevelSelectState.LevelEdit, "エディット"},
                {KFLevelSelectState.Settings, "せってい"},

            };
            state
                .Where(s => names.ContainsKey(s))
                .Subscribe(s =>
                {
                    menuText.text = names[s];
                })
                .AddTo(menuText);
        }
    }

    internal class OnStateChangedDialogShowAndHideObserver
    {
        internal static void Observe(ReactiveProperty<KFLevelSelectState> state, Dictionary<KFLevelSelectState, GameObject> dialogs)
        {
            // Hides all dialogs once up front, so they start hidden regardless of their saved
            // active flags.
            dialogs.Values
                .Where(v => v != null)
                .ToList()
                .ForEach(v => v.SetActive(false));
            var observer = new GameObject("Observer");

            // Unlike the menu observer, Start is not filtered, and a state without a non-null
            // dialog is allowed: it just leaves every dialog hidden.
            state
                .Subscribe(s =>
                {
                    dialogs.Values
                        .Where(v => v != null)
                        .ToList()
                        .ForEach(v => v.SetActive(false));
                    if (dialogs.ContainsKey(s) && dialogs[s] != null)
                    {
                        dialogs[s].SetActive(true);
                        // Every DOTweenAnimation in the shown dialog, including one on the dialog
                        // itself, replays from the start.
                        dialogs[s].GetComponentsInChildren<DOTweenAnimation>()
                            .ToList()
                            .ForEach(t => t.DORestart());
                    }
                })
                .AddTo(observer);
        }
    }
    

    internal class OnGraphicModeChangedObserver
    {
        internal static void Observe(ReactiveProperty<GraphicsQualityMode> graphicsQualityModeReactiveProperty, EnumSelectorView selectorView)
        {
            // All enum values, sorted by underlying value, become the selector's choices.
            var values = ((GraphicsQualityMode[]) System.Enum.GetValues(typeof(GraphicsQualityMode))).ToList();
            var selector = new EnumSelector<GraphicsQualityMode>();
            selector.SetValues(values);
            // The starting choice comes from the OutGameSettingsVO singleton's stored mode, not
            // from the property passed in.
            selector.Set(SingletonMonoBehaviour<OutGameSettingsVO>.Instance.graphicsQualityModeReactiveProperty.Value);

            var names = new Dictionary<GraphicsQualityMode, string>()
            {
                {GraphicsQualityMode.High, "High"},
                {GraphicsQualityMode.Normal, "Medium"},
                {GraphicsQualityMode.Low, "Low"},
            };
            selectorView.ObserveSelector(selector, names);
            // ObserveEveryValueChanged polls Index every frame, so a change made through the view
            // is copied into the property on the next frame. It also emits once at start, which
            // writes the initial choice.
            selector.ObserveEveryValueChanged(s => s.Index)
                .Subscribe(_ =>
                {
                    graphicsQualityModeReactiveProperty.Value = selector.GetValue();
                })
                .AddTo(selectorView);
        }
    }

    internal class OnWindowModeChangedObserver
    {
        internal static void Observe(ReactiveProperty<ScreenMode> screenModeReactiveProperty, EnumSelectorView selectorView)
        {
            var values = ((ScreenMode[]) System.Enum.GetValues(typeof(ScreenMode))).ToList();
            var selector = new EnumSelector<ScreenMode>();
            selector.SetValues(values);
            // Same pattern as the graphics observer: seeded from the OutGameSettingsVO singleton,
            // polled each frame and copied into the screen mode property.
            selector.Set(SingletonMonoBehaviour<OutGameSettingsVO>.Instance.screenModeReactiveProperty.Value);

            var names = new Dictionary<ScreenMode, string>()
            {
                {ScreenMode.FullScreen, "フルスクリーン"},
                {ScreenMode.Windowed, "ウィンドウ"},
            };
            selectorView.ObserveSelector(selector, names);
            selector.ObserveEveryValueChanged(s => s.Index)
                .Subscribe(_ =>
                {
                    screenModeReactiveProperty.Value = selector.GetValue();
                })
                .AddTo(selectorView);
        }
    }

    internal class OnSliderValueChangedSetReactivePropertyObserver
    {
        internal static void Observe(FloatReactiveProperty reactiveProperty, Slider slider)
        {
            // The slider is seeded before subscribing, so this assignment is not echoed back.
            // Afterwards only slider moves write the property, and later property changes do not
            // move the slider.
            slider.value = reactiveProperty.Value;
            slider.onValueChanged.AsObservable()
                .Subscribe(_ =>
                {
                    reactiveProperty.Value = slider.value;
                })
                .AddTo(slider);
        }
    }
    internal class OnShutdownButtonClickedObserver
    {
        internal static void Observe(ConfirmButtonView shutdownButton)
        {
            // Plain assignment replaces any delegate already on the button.
            shutdownButton.del = () =>
            {
                Application.Quit();
            };
        }
    }
}
