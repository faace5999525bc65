/*
 * Keeps one unit body in the voxel editor in step with the unit state. The body is hidden while
 * the Part menu is open. A new body is spawned whenever the unit type index changes, and a
 * recreate request destroys the current body and spawns another. CreateUnit ties each body's
 * subscriptions to that body, so they end when it is destroyed.
 */
using DG.Tweening;
using System.Linq;
using UniRx;
using UnityEngine;

public class VEUnitUseCase
{
    public void Initialize(VEView view, VEUnitVO unitVO, VEStateVO stateVO)
    {
        stateVO.selectedMenuType
            .Subscribe(menuType =>
            {
                unitVO.isShown.SetValueAndForceNotify(menuType != VEViewMenuType.Part);
            })
            .AddTo(view);

        // ObserveEveryValueChanged also emits the current index on subscribe, so the first body is
        // created at startup.
        unitVO.unitTypeSelector
            .ObserveEveryValueChanged(vo => vo.Index)
            .Subscribe(i =>
            {
                CreateUnit(unitVO, i);
            })
            .AddTo(view);

        unitVO.isRecreate
            .Where(r => r)
            .Subscribe(i =>
            {
                // Flags are reset before acting so the true value is not left set. isDestroy is
                // raised before CreateUnit, so only the old body receives it; the new body
                // subscribes afterwards and sees false.
                unitVO.isRecreate.SetValueAndForceNotify(false);
                unitVO.isDestroy.SetValueAndForceNotify(true);
                CreateUnit(unitVO, unitVO.unitTypeSelector.Index, false);
            })
            .AddTo(view);
    }

    private void CreateUnit(VEUnitVO unitVO, int index, bool forceDestroyOld = false)
    {
        var unitView = SingletonMonoBehaviour<PrefabHolder>.Instance.InstantiateUnitBody(unitVO.unitTypeSelector.GetValue(), Vector3.zero, Quaternion.identity, false);

        // 選択変更あった場合
        unitVO.unitTypeSelector
            .ObserveEveryValueChanged(vo => vo.Index)
            .Where(i => i != index)
            .Subscribe(i =>
            {
                // Only this body goes: the new selection's body already listens to isDestroy.
                Object.Destroy(unitView.gameObject);
            })
            .AddTo(unitView);

        // 破棄
        unitVO.isDestroy
            .Where(d => d)
            .Subscribe(i =>
            {
                unitVO.isDestroy.SetValueAndForceNotify(false);
                Object.Destroy(unitView.gameObject);
            })
            .AddTo(unitView);

        // 表示非表示反映
        unitVO.isShown.Subscribe(isShown =>
        {
            unitView.gameObject.SetActive(isShown);
        })
        .AddTo(unitView);

        // アニメーション再生
        unitVO.isPlayAnimation
            .Where(p => p)
            .Subscribe(_ =>
            {
                // なぜか2回通っていたのでValueにして再度通らないように
                unitVO.isPlayAnimation.Value = false;
            }).AddTo(unitView);
    }
}
