/*
 * Each text the tooltip property emits is set on the view and animated, while the view exists.
 */
using UniRx;
using UnityEngine;

public class InitializeTooltipUseCase
{
    public void Initialize(TooltipVO vo, TooltipView tooltipView)
    {
        vo.textReactiveProperty.Subscribe(str =>
        {
            tooltipView.SetText(str);
            tooltipView.Animate();
        }).AddTo(tooltipView);
    }
}
