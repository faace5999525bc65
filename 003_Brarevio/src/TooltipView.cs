/*
 * Animates a tooltip in one of two ways chosen by animationType: sliding down into its resting
 * place, or following the mouse every frame. SetType and SetText set the mode and text that the
 * next Animate call uses.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;


[RequireComponent (typeof(CanvasGroup))]
public class TooltipView : MonoBehaviour, IView
{
    [SerializeField] List<Text> toolTipTexts;
    [SerializeField] GameObject animationParent;

    [SerializeField] TooltipAnimationType animationType;

    CanvasGroup canvasGroup;
    Vector3 initialPosition;
    private IDisposable disposable;
    Vector3 followCursolDistance = new Vector3(50, 0, 0);

    void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        // The resting local position is captured once so RightTop can return to it before each
        // slide.
        initialPosition = animationParent.transform.localPosition;
    }

    public void SetType(TooltipAnimationType animationType)
    {
        this.animationType = animationType;
    }

    public void SetText(string message)
    {
        toolTipTexts.ForEach(t => t.text = message);
    }

    public void Animate()
    {
        animationParent.transform.DOKill();
        canvasGroup.DOKill();
        switch (animationType)
        {
            case TooltipAnimationType.RightTop:
                animationParent.transform.localPosition = initialPosition;
                // From() starts the tween 200 units above the resting y and moves it down over 0.2
                // s.
                animationParent.transform.DOLocalMoveY(initialPosition.y + 200, 0.2f)
                    .From();
                break;

            case TooltipAnimationType.Cursor:
                // Disposing the old per-frame subscription first keeps repeated Animate calls from
                // stacking followers.
                disposable?.Dispose();
                disposable = Observable.EveryUpdate().Subscribe(_ => {
                    var pos = Input.mousePosition;
                    // x is pinned to 185 screen units while y tracks the mouse 15 units higher.
                    pos.x = 185;
                    pos.y += 15;
                    animationParent.transform.position = pos;
                }).AddTo(gameObject);
                break;
        }
    }
}
