using UniRx.Triggers;
using UniRx;
using UnityEngine;

public class VEAnimationUseCase
{
    public void Initialize(VEView view, VEUnitVO unitVO)
    {
        var animationUIView = view;
        // ObserveEveryValueChanged polls Index every frame and also emits the current value on
        // subscribe. Forcing the notification restarts playback even if it is already true.
        unitVO.animationTypeSelector
            .ObserveEveryValueChanged(s => s.Index)
            .Subscribe(i =>
            {
                animationUIView.animationText.SetText(unitVO.animationTypeSelector.GetValue().ToString());
                unitVO.isPlayAnimation.SetValueAndForceNotify(true);
            })
            .AddTo(animationUIView);


        animationUIView.animationMinusButton.SetAsScaleUI();
        animationUIView.animationMinusButton.hitbox.OnPointerDownAsObservable()
            .Where(_ => Input.GetMouseButtonDown(0))
            .Subscribe(_ => {
                unitVO.animationTypeSelector.AddIndex(-1);
            })
            .AddTo(animationUIView);

        animationUIView.animationPlusButton.SetAsScaleUI();
        animationUIView.animationPlusButton.hitbox.OnPointerDownAsObservable()
            .Where(_ => Input.GetMouseButtonDown(0))
            .Subscribe(_ => {
                unitVO.animationTypeSelector.AddIndex(1);
            })
            .AddTo(animationUIView);

        animationUIView.animationPlayButton.SetAsScaleUI();
        animationUIView.animationPlayButton.hitbox.OnPointerDownAsObservable()
                .Where(_ => Input.GetMouseButtonDown(0))
                .Subscribe(_ => {
                    unitVO.isPlayAnimation.SetValueAndForceNotify(true);
                })
                .AddTo(animationUIView);
    }
}
