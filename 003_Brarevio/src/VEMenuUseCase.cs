/*
 * Switches between the Main and Part menus through stateVO.selectedMenuType. Two buttons set the
 * value; one subscriber shows the matching panel and mode label, and another decides which voxels
 * are visible. Voxels show only in Part mode, and then only those of the selected part unless the
 * edit type is All.
 */
using DG.Tweening;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

public class VEMenuUseCase
{
    public void Initialize(VEView view, VEStateVO stateVO, VEPartVOs partVOs)
    {
        stateVO.selectedMenuType.Subscribe(t =>
        {
            view.modeText.SetText(t.ToString());
            view.menues.ToList().ForEach(m =>
            {
                // Only the panel whose key equals the selected type stays active.
                m.Value.SetActive(t == m.Key);
            });
        })
       .AddTo(view);

        //Back Button
        view.toMainModeButton.SetAsScaleUI();
        // The extra mouse check limits the press to the left button.
        view.toMainModeButton.hitbox.OnPointerDownAsObservable()
        .Where(_ => Input.GetMouseButtonDown(0))
        .Subscribe(_ =>
        {
            stateVO.selectedMenuType.SetValueAndForceNotify(VEViewMenuType.Main);
        })
        .AddTo(view);

        view.toPartModeButton.SetAsScaleUI();
        view.toPartModeButton.hitbox.OnPointerDownAsObservable()
        .Where(_ => Input.GetMouseButtonDown(0))
        .Subscribe(_ =>
        {
            stateVO.selectedMenuType.SetValueAndForceNotify(VEViewMenuType.Part);
        })
        .AddTo(view);

        // Edit type and selected part are read only when the menu type changes, so changing them
        // alone does not re-run this visibility pass.
        stateVO.selectedMenuType.Subscribe(menuType =>
        {
            partVOs.PartVOs.Values.ToList().ForEach(vo =>
            {
                var isPartMode = menuType == VEViewMenuType.Part;
                var isAllMode = stateVO.editTypeSelector.GetValue() == VEEditType.All;
                var isPartTypeMatch = stateVO.partTypeSelector.GetValue() == vo.partType;
                // For example, Part mode with a non-All edit type shows only voxels of the
                // selected part type, and Main mode hides every voxel.
                var isShownValue = isPartMode && (isAllMode || isPartTypeMatch);

                vo.voxelVOs.ToList().ForEach(v =>
                {
                    v.IsShown.SetValueAndForceNotify(isShownValue);
                });
            });
        }).AddTo(view);

    }
}
