/*
 * Routes the view's light-angle slider into VELightVO.angle and the angle into the light's
 * rotation.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class VELightRotateUseCase
{
    public void Initialize(VEView view, VELightVO lightVO)
    {
        view.lightAngleSlider.OnValueChangedAsObservable()
        .Subscribe(v =>
        {
            lightVO.angle.SetValueAndForceNotify(v);
        })
        .AddTo(view);

        lightVO.angle.Subscribe(v =>
        {
            // Pitch stays at 45 degrees and only yaw follows the angle; for example, 90 gives (45,
            // 90, 0).
            view.lightTransform.eulerAngles = new Vector3(45f, v, 0f);
        }).AddTo(view);
    }
}
