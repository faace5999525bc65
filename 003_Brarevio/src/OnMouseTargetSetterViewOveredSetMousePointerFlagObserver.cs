/*
 * Whenever one of the given views reports a mouse-over, sets the pointer's on-UI flag to true.
 * False emissions are filtered out, so this code never clears the flag.
 */
using System.Collections.Generic;
using DalriVia.View;
using UniRx;
using UnityEngine;

public class OnMouseTargetSetterViewOveredSetMousePointerFlagObserver
{
    public static void Observe(List<DeprecatedGraphicViewModel> mousePointerTargetSetterViews, MousePointerVO mousePointerVO)
    {
        var observer = new GameObject("Observer");
        mousePointerTargetSetterViews.ForEach(v => 
        {
            v.GetFlagOrInitialize(GraphicViewState.MouseOvered)
                .Where(b => b)
                .Subscribe(b => {
                    mousePointerVO.SetIsOnUI(b);
                })
                .AddTo(observer);
        });
    }
}
