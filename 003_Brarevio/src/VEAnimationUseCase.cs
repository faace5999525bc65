/*
 * Wires the animation picker. The minus and plus buttons step the selected animation index, and
 * either a change of index or a press of play starts playback. AddTo ties every subscription to
 * the view's lifetime.
 */
using UniRx.Triggers;
using UniRx;
using UnityEngine;

public class VEAnimationUseCase
{
    public void Initialize(VEView view, VEUnitVO unitVO)
    {
        // ObserveEveryValueChanged polls the index each frame and also emits the starting value,
        // so setup fills the label and forces playback once.
        unitVO.animationTypeSelector
            .ObserveEveryValueChanged(s => s.Index)
            .Subscribe(i =>
            {
                view.animationText.SetText(unitVO.animationTypeSelector.GetValue().ToString());
                unitVO.isPlayAnimation.SetValueAndForceNotify(true);
            })
            .AddTo(view);


        view.animationMinusButton.SetAsScaleUI();
        // Only presses that began this frame with the left mouse button count.
        view.animationMinusButton.hitbox.OnPointerDownAsObservable()
            .Where(_ => Input.GetMouseButtonDown(0))
            .Subscribe(_ => {
                unitVO.animationTypeSelector.AddIndex(-1);
            })
            .AddTo(view);

        view.animationPlusButton.SetAsScaleUI();
        view.animationPlusButton.hitbox.OnPointerDownAsObservable()
            .Where(_ => Input.GetMouseButtonDown(0))
            .Subscribe(_ => {
                unitVO.animationTypeSelector.AddIndex(1);
            })
            .AddTo(view);

        view.animationPlayButton.SetAsScaleUI();
        view.animationPlayButton.hitbox.OnPointerDownAsObservable()
                .Where(_ => Input.GetMouseButtonDown(0))
                .Subscribe(_ => {
                    // Forcing the notify replays the animation even when isPlayAnimation is
                    // already true.
                    unitVO.isPlayAnimation.SetValueAndForceNotify(true);
                })
                .AddTo(view);
    }
}
