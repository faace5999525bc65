/*
 * Switches a unit's eye expression by activating one child object per EyeAnimationType, indexed by
 * the enum's integer value, so the eyes list must follow the enum's order. Initialize sets the
 * upper and lower eye renderers to the materials for the unit's character, whatever its colour.
 * AnimateRandomly counts calls and picks a random expression on every 120th call. Only BlinkTwice
 * adds motion: one pair of blinks now, plus a looping blink sequence that starts after a 6-second
 * delay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// ユニットの目を制御するクラス
/// </summary>
public class UnitEyes : MonoBehaviour
{
    /// <summary>状態ごとの目のGameObjectのList</summary>
    [SerializeField] private List<GameObject> eyes;

    [SerializeField] private Material kiritanUpMaterial;
    [SerializeField] private Material zunkoUpMaterial;
    [SerializeField] private Material itakoUpMaterial;
    [SerializeField] private Material kiritanDownMaterial;
    [SerializeField] private Material zunkoDownMaterial;
    [SerializeField] private Material itakoDownMaterial;
    [SerializeField] private List<Renderer> upEyeRenderers;
    [SerializeField] private List<Renderer> downEyeRenderers;

    /// <summary>現在進行中のシーケンス</summary>
    private Sequence currentSequence;

    /// <summary>瞬きのための初期のスケール</summary>
    private Vector3 blinkInitialScale;

    /// <summary>アニメーションの待ち時間を管理するためのフレーム数</summary>
    private int frames;

    /// <summary>アニメーションと次のアニメーションの待ち時間</summary>
    private int wait = 120;

    /// <summary>
    /// 初期化
    /// </summary>
    private void Awake()
    {
        // Saves the blink object's editor scale so every blink can return to it exactly.
        var blink = eyes[(int) EyeAnimationType.BlinkTwice];
        blinkInitialScale = blink.transform.localScale;
    }

    public void Initialize(UnitType unitType)
    {
        // A unit type outside the nine listed leaves both materials null, and null is then
        // assigned to the renderers.
        Material upMaterial = null;
        Material downMaterial = null;
        switch (unitType)
        {
            case UnitType.BlueKiritan:
            case UnitType.RedKiritan:
            case UnitType.GreenKiritan:
                upMaterial = kiritanUpMaterial;
                downMaterial = kiritanDownMaterial;
                break;
            case UnitType.BlueZunko:
            case UnitType.RedZunko:
            case UnitType.GreenZunko:
                upMaterial = zunkoUpMaterial;
                downMaterial = zunkoDownMaterial;
                break;
            case UnitType.BlueItako:
            case UnitType.RedItako:
            case UnitType.GreenItako:
                upMaterial = itakoUpMaterial;
                downMaterial = itakoDownMaterial;
                break;
        }

        upEyeRenderers.ForEach(r => r.material = upMaterial);
        downEyeRenderers.ForEach(r => r.material = downMaterial);
    }

    /// <summary>
    /// 目の状態を変化させ、アニメーションさせる
    /// </summary>
    /// <param name="type">目の状態</param>
    public void Animate(EyeAnimationType type)
    {
        // Hides every expression first so that only the chosen one is visible. The cast value must
        // be a valid index into eyes.
        eyes.ForEach(e => e.SetActive(false));
        eyes[(int) type].SetActive(true);

        switch (type)
        {
            case EyeAnimationType.BlinkTwice:
                this.AnimateBlinkTwice();
                break;
            case EyeAnimationType.Close:
                break;
            case EyeAnimationType.Smile:
                break;
            case EyeAnimationType.HalfOut:
                break;
            case EyeAnimationType.HalfBoth:
                break;
        }
    }

    /// <summary>
    /// ランダムで目の状態を変化させ、アニメーションさせる
    /// </summary>
    public void AnimateRandomly()
    {
        frames++;

        if (wait <= frames)
        {
            frames = 0;
            // EyeAnimationTypeの値をランダムで取得
            var type = (EyeAnimationType) Enum.ToObject(typeof(EyeAnimationType),
                UnityEngine.Random.Range(0, Enum.GetNames(typeof(EyeAnimationType)).Length));
            Animate(type);
        }
    }

    /// <summary>
    /// 「瞬きを2回」のアニメーションを再生する
    /// </summary>
    private void AnimateBlinkTwice()
    {
        var blink = eyes[(int)EyeAnimationType.BlinkTwice];
        // Completing a running blink tween first runs its OnComplete, which restores the scale
        // before the reset below.
        blink.transform.DOKill(true);

        // Kills the previous looping sequence so that repeated BlinkTwice calls don't stack their
        // loops.
        if (currentSequence != null)
        {
            currentSequence.Kill();
        }

        blink.transform.localScale = blinkInitialScale;

        // The immediate pair starts after 0.5 s. Four 0.075 s yoyo legs to Y scale 0.1 and back
        // close and open the eye twice.
        blink.transform.DOScaleY(0.1f, 0.075f)
            .SetDelay(0.5f)
            .SetLoops(4, LoopType.Yoyo)
            .SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                blink.transform.localScale = blinkInitialScale;
            });

        // A second pair runs inside a sequence that waits 6 seconds and loops without end (-1)
        // until the next BlinkTwice call kills it.
        currentSequence = DOTween.Sequence();

        currentSequence.Append(blink.transform.DOScaleY(0.1f, 0.075f)
            .SetLoops(4, LoopType.Yoyo)
            .SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                blink.transform.localScale = blinkInitialScale;
            }));

        currentSequence.SetDelay(6.0f);
        currentSequence.SetLoops(-1);
        currentSequence.Play();
    }
}
