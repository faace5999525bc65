/*
 * Wires the part selector to voxel visibility, the part label, and the minus and plus buttons, in
 * the same way as the edit-type wiring. A part change shows the voxels of the selected part, or
 * every voxel when the edit type is All. A left-button press on a button moves the index by one.
 */
using DG.Tweening;
using System.Linq;
using UniRx;
using UnityEngine;

public class VESelectPartUseCase
{
    public void Initialize(VEView view, VEStateVO stateVO, VEPartVOs partVOs)
    {
        // Part selection hides other parts only while the edit type is Part; All shows every part.
        stateVO.partTypeSelector
            .ObserveEveryValueChanged(s => s.Index)
            .Subscribe(_ =>
            {
                partVOs.PartVOs.ToList().ForEach(p =>
                {
                    // The edit type is read when the notification runs, so the current mode
                    // applies whichever selector changed last.
                    var isAllMode = stateVO.editTypeSelector.GetValue() == VEEditType.All;
                    var isSelectedPart = p.Value.partType == stateVO.partTypeSelector.GetValue();
                    p.Value.voxelVOs.ToList().ForEach(v => v.IsShown.SetValueAndForceNotify(isAllMode || isSelectedPart));
                });
            })
            .AddTo(view);

        stateVO.partTypeSelector
            .ObserveEveryValueChanged(s => s.Index)
            .Subscribe(i =>
            {
                view.partText.SetText(stateVO.partTypeSelector.GetValue().ToString());
            })
            .AddTo(view);

        // ボタン押された時
        view.partMinusButton.SetAsScaleUI();
        // The Where check keeps only presses where the left mouse button went down this frame, so
        // other mouse buttons do not step the selector.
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
