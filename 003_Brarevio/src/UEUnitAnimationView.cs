/*
 * Holds the references and lookup tables that UEUnitAnimationObserver reads, and hands a UEUnitVO
 * to that observer when one is delivered; it ignores other VO types.
 */
using System.Collections.Generic;
using UnityEngine;

public class UEUnitAnimationView : ObserveVOView
{
    public Transform tweenObject;
    [HideInInspector] public Animator animator;
    [HideInInspector] public UnitEyes eyes;
    /// <summary>
    /// These per-tween switches are read by IsCancelTween; all start false, so every spawn and kill
    /// tween plays unless one is changed.
    /// </summary>
    public Dictionary<AnimationTweenType, bool> isCancelTween = new Dictionary<AnimationTweenType, bool>()
    {
        { AnimationTweenType.Spawn1, false },
        { AnimationTweenType.Spawn2, false },
        { AnimationTweenType.Kill, false },
    };
    public Dictionary<UEUnitState, EyeAnimationType> eyeAnimationTypes = new Dictionary<UEUnitState, EyeAnimationType>()
    {
        { UEUnitState.Spawn, EyeAnimationType.Smile },
        { UEUnitState.Idle, EyeAnimationType.BlinkTwice },
        { UEUnitState.Attack, EyeAnimationType.HalfBoth },
        { UEUnitState.Kill, EyeAnimationType.Smile },

    };

    private void Awake()
    {
        // Filled in Awake, so they are set before the unit's VO is observed on placement.
        animator = GetComponentInChildren<Animator>();
        eyes = GetComponentInChildren<UnitEyes>();
    }

    public override void ObserveVO(IObservableVO vo)
    {
        if (vo is UEUnitVO) UEUnitAnimationObserver.Observe(this, (UEUnitVO)vo);
    }

    public bool IsCancelTween(AnimationTweenType animationTweenType)
    {
        // A tween type missing from the map counts as not cancelled.
        return isCancelTween.ContainsKey(animationTweenType) && isCancelTween[animationTweenType];
    }
}
