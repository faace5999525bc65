using DG.Tweening;
using System.Linq;
using UniRx;
using UnityEngine;

public class VESelectPartUseCase
{
    public void Initialize(VEView view, VEStateVO stateVO, VEPartVOs partVOs)
    {
        // Part selection always hides other parts, even while the edit type is All, so the last of
        // the two subscribers to fire decides visibility.
        stateVO.partTypeSelector
            .ObserveEveryValueChanged(s => s.Index)
            .Subscribe(_ =>
            {
                partVOs.PartVOs.ToList().ForEach(p =>
                {
                    var isSelectedPart = p.Value.partType == stateVO.partTypeSelector.GetValue();
                    p.Value.voxelVOs.ToList().ForEach(v => v.IsShown.SetValueAndForceNotify(isSelectedPart));
                });
            })
            .AddTo(view);

        // Label text follows the enum name of the selected part.
        stateVO.partTypeSelector
            .ObserveEveryValueChanged(s => s.Index)
            .Subscribe(i =>
            {
                view.partText.SetText(stateVO.partTypeSelector.GetValue().ToString());
            })
            .AddTo(view);

        // ボタン押された時
        view.partMinusButton.SetAsScaleUI();
        // Left button only, as with the edit type buttons.
        view.partMinusButton.hitbox
            .OnPointerDownAsObservable()
            .Where(_ => Input.GetMouseButtonDown(0))
            .Subscribe(_ =>
            {
                stateVO.partTypeSelector.AddIndex(-1);
            })
            .AddTo(view);

        // ボタン押された時
        view.partPlusButton.SetAsScaleUI();
        view.partPlusButton.hitbox
            .OnPointerDownAsObservable()
            .Where(_ => Input.GetMouseButtonDown(0))
            .Subscribe(_ =>
            {
                stateVO.partTypeSelector.AddIndex(1);
            })
            .AddTo(view);
    }
}
