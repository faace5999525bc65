/*
 * Wires the voxel editor's edit-type selector to voxel visibility, its text label, and the minus
 * and plus buttons. On each index change, All shows every voxel of every part, while Part shows
 * only the voxels of the part chosen by the part selector. A left-button press on a button moves
 * the selector index by one. AddTo ties every subscription to the view's lifetime.
 */
using DG.Tweening;
using System.Linq;
using UniRx;
using UnityEngine;

public class VESelectEditTypeUseCase
{
    public void Initialize(VEView view, VEStateVO stateVO, VEPartVOs partVOs)
    {
        // ObserveEveryValueChanged checks Index every frame and also emits the current value on
        // subscribe, so visibility and the label are set at startup and after any change, not only
        // button presses.
        stateVO.editTypeSelector
            .ObserveEveryValueChanged(s => s.Index)
            .Subscribe(_ =>
            {
                switch (stateVO.editTypeSelector.GetValue())
                {
                    case VEEditType.All:
                        partVOs.PartVOs.Values.ToList().ForEach(vo =>
                        {
                            // SetValueAndForceNotify notifies even when the value is unchanged, so
                            // listeners reapply visibility every time.
                            vo.voxelVOs.ToList().ForEach(v => v.IsShown.SetValueAndForceNotify(true));
                        });
                        break;
                    case VEEditType.Part:
                        partVOs.PartVOs.Values.ToList().ForEach(vo =>
                        {
                            var isSelectedPart = vo.partType == stateVO.partTypeSelector.GetValue();
                            vo.voxelVOs.ToList().ForEach(v => v.IsShown.SetValueAndForceNotify(isSelectedPart));
                        });
                        break;
                    default:
                        Debug.LogWarning("UnexpectedCase");
                        break;
                }
            })
            .AddTo(view);

        stateVO.editTypeSelector
            .ObserveEveryValueChanged(s => s.Index)
            .Subscribe(i =>
            {
                view.editTypeText.SetText(stateVO.editTypeSelector.GetValue().ToString());
            })
            .AddTo(view);

        // ボタン押された時
        view.editTypeMinusButton.SetAsScaleUI();
        view.editTypeMinusButton.hitbox
            .OnPointerDownAsObservable()
            .Where(_ => Input.GetMouseButtonDown(0))
            .Subscribe(_ =>
            {
                stateVO.editTypeSelector.AddIndex(-1);
            })
            .AddTo(view);

        // ボタン押された時
        view.editTypePlusButton.SetAsScaleUI();
        view.editTypePlusButton.hitbox
            .OnPointerDownAsObservable()
            .Where(_ => Input.GetMouseButtonDown(0))
            .Subscribe(_ =>
            {
                stateVO.editTypeSelector.AddIndex(1);
            })
            .AddTo(view);
    }
}
