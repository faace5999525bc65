/*
 * Drives a unit showcase: once SteamManager reports initialized, it wires buttons, toggles and a
 * unit selector to the shown unit. A reactive unitType picks the single active unit and feeds the
 * info dialog, and a reactive mode shows the matching menu groups. An optional automatic mode
 * replays attacks, voices, eye animations and mode switches on timers.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;

public class UnitIntroductionView : SerializedMonoBehaviour {
    [SerializeField]
    private UnitType initialUnitType;
    
    [SerializeField]
    private bool isAutomaticRecord;
    
    
    [SerializeField]
    private float recordDuration;
    
    [SerializeField]
    private bool isDLC1SkinActive;


    /// <summary>
    /// An inspector button that calls SetDLC1UnitBaseActive on each unit's UnitBaseView, searching
    /// inactive children too.
    /// </summary>
    [ButtonAttribute]
    private void SetDLC1SkinActive(bool isActive) {
        units.ForEach(u => {
            u.GetComponentInChildren<UnitBaseView>(true).SetDLC1UnitBaseActive(isActive);
        });
    }

    public Dictionary<UnitIntroductionViewMode, List<GameObject>> menus;

    public List<Unit> units;

    public Button attackButton;
    public Button menuModeButton;

    public Dictionary<EyeAnimationType, Toggle> eyesToggles;
    
    public Dictionary<VoiceType, Toggle> voiceToggles;

    public Toggle rotateToggle;
    
    public GameObject unitParent;
    public EnumSelectorView unitSelectorView;

    private EnumSelector<UnitType> enumSelector = new EnumSelector<UnitType>();

    private ReactiveProperty<UnitIntroductionViewMode> unitIntroductionViewMode =
        new ReactiveProperty<UnitIntroductionViewMode>(UnitIntroductionViewMode.Normal);

    private ReactiveProperty<UnitType> unitType = new ReactiveProperty<UnitType>(UnitType.BlueKiritan);

    
    
    
    private bool isInitialized = false;

    
    /// <summary>
    /// Setup runs in Update, waiting until SteamManager.Initialized, and isInitialized makes it run
    /// once, so every later frame returns at once.
    /// </summary>
    private void Update() {
        if (isInitialized) {
            return;
        }

        if (!SteamManager.Initialized) {
           return;
        }
        
        isInitialized = true;
        
        // ReactiveProperty emits its current value on subscribe, so Normal's menus are shown and
        // the others hidden right away.
        unitIntroductionViewMode.Subscribe(m => {
            menus.ToList().ForEach(kvp => {
                kvp.Value.ForEach(g => {
                    g.SetActive(kvp.Key == m);    
                });
            });
        }).AddTo(this);

        menuModeButton.OnClickAsObservable().Subscribe(_ => {
            unitIntroductionViewMode.Value = unitIntroductionViewMode.Value == UnitIntroductionViewMode.Normal
                ? UnitIntroductionViewMode.Quiz
                : UnitIntroductionViewMode.Normal;
        }).AddTo(this);

        units.ForEach(u => {
            u.GetComponentInChildren<UnitEyes>().Initialize(u.unitType);
            u.gameObject.SetActive(false);
        });

        unitType.Subscribe(t => {
            units.ForEach(u => {
                u.gameObject.SetActive(t == u.unitType);
            });
            // Needs a UnitInfoDialogView active in the scene each time the type changes.
            FindObjectOfType<UnitInfoDialogView>().SetUnitType(t);
        }).AddTo(this);
        
        // The selector is polled every frame, and a new value is pushed into unitType, which
        // ignores repeats of its current value.
        enumSelector.ObserveEveryValueChanged(s => s.GetValue()).Subscribe(t => {
            unitType.Value = t;
            
        }).AddTo(this);

        attackButton.OnClickAsObservable().Subscribe(_ => {
            units.Where(u => u.unitType == unitType.Value).First().GetComponentInChildren<Animator>().Play("Attack");
        });
        
        
        eyesToggles.ToList().ForEach(kvp => {
            // Reacts only when a toggle turns on, playing that eye animation on the shown unit.
            kvp.Value.ObserveEveryValueChanged(b => b.isOn).Where(b => b).Subscribe(_ => {
                units.Where(u => u.unitType == unitType.Value).First().GetComponentInChildren<UnitEyes>()
                    .Animate(kvp.Key);
            }).AddTo(this);
        });

        rotateToggle.ObserveEveryValueChanged(t => t.isOn).Subscribe(b => {
            unitParent.transform.DOKill(true);
            
            if (b) {
                // 180 degrees every 4 seconds, relative and incremental with a linear ease, is a
                // steady 45 degrees per second. DOKill above stops the previous spin, so repeated
                // toggling never stacks rotations.
                unitParent.transform.DORotate(Vector3.up * 180, 4f, RotateMode.FastBeyond360).SetRelative(true)
                    .SetLoops(-1, LoopType.Incremental).SetEase(Ease.Linear);
            }
        }).AddTo(this);

        
        voiceToggles.ToList().ForEach(kvp => {
            kvp.Value.ObserveEveryValueChanged(b => b.isOn).Where(b => b).Subscribe(_ => {
                SingletonMonoBehaviour<SoundManager>.Instance.GetVoicePlayer(unitType.Value)
                    .PlayRandomly(kvp.Key);

            }).AddTo(this);
        });

        
        //Enum.GetValues(typeof(EnumType))を呼び出す
        //Enumの値に対応した、文字列のリストを見つける
        //EnumSelectorを生成
        //EnumSelectorのアイテム一覧を設定する
        
        enumSelector.SetValues(((UnitType[]) Enum.GetValues(typeof(UnitType))).Where(t => t <= UnitType.GreenItako).ToList());
        // The selector lists only types up to GreenItako in enum order, labelled from
        // MasterData.UnitNames.
        unitSelectorView.ObserveSelector(enumSelector, MasterData.UnitNames);

        
        Observable.NextFrame().Subscribe(_ => {
            // Forced notification shows the unit and updates the dialog even when initialUnitType
            // equals the current value, and the selector is then set to match.
            unitType.SetValueAndForceNotify(initialUnitType);
            enumSelector.Set(initialUnitType);
        }).AddTo(this);
        
        if (isAutomaticRecord) {
            rotateToggle.isOn = true;

            Observable.Interval(TimeSpan.FromSeconds(5f)).Subscribe(_ => {
                attackButton.onClick.Invoke();
                // Ordering by fresh GUIDs shuffles the toggles, so one voice toggle and one eye
                // toggle are picked at random. A toggle that is already on does not change, so it
                // fires nothing.
                voiceToggles.Values.OrderBy(_2 => Guid.NewGuid()).First().isOn = true;
                eyesToggles.Values.OrderBy(_2 => Guid.NewGuid()).First().isOn = true;
            }).AddTo(this);
            
            Observable.Interval(TimeSpan.FromSeconds(10f)).Subscribe(_ => {
                menuModeButton.onClick.Invoke();
            }).AddTo(this);
        }

        // Applies the skin a frame later to every unit, the hidden ones included.
        Observable.NextFrame().Subscribe(_ => {
            units.ForEach(u => {
                u.GetComponentInChildren<UnitBaseView>(true).SetDLC1UnitBaseActive(isDLC1SkinActive);
            });
        });
    }
}

public enum UnitIntroductionViewMode {
    Normal,
    Quiz,
}
