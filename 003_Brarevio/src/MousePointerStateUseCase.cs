/*
 * Tracks whether the pointer is over UI by using the target graphic. Entering it sets the flag
 * false and leaving it sets it true, so the graphic stands for the area outside UI.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;

public class MousePointerStateUseCase
{
    public void Initialize(MousePointerVO mousePointerVO, MousePointerTargetSetterView targetSetter)
    {
        targetSetter.Graphic.OnPointerEnterAsObservable().Subscribe(_ =>
        {
            mousePointerVO.SetIsOnUI(false);    
        }).AddTo(targetSetter);
        
        targetSetter.Graphic.OnPointerExitAsObservable().Subscribe(_ =>
        {
            mousePointerVO.SetIsOnUI(true);
        }).AddTo(targetSetter);

    }
}
