/*
 * On key 1, saves every part locally and saves every unit palette. It then builds a fresh unit
 * view from the current parts and registers it for the selected unit type.
 */
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.ProBuilder;

public class VESaveUseCase
{
    public void Initialize(VEView view, VEPartVOs partVOs, VEUnitVO unitVO)
    {
        Observable.EveryUpdate()
        .Where(_ => Input.GetKeyDown(KeyCode.Alpha1))
        .Subscribe(_ =>
        {
            Debug.Log("SaveData");
            partVOs.PartVOs.Values.ToList().ForEach(vo =>
            {
                 // Every part is written, empty ones included.
                 new VEPartVOIOManager().SaveSteamLocal(unitVO.unitTypeSelector.GetValue(), vo);
            });

            foreach (var unitPalette in SingletonMonoBehaviour<PaletteHolder>.Instance.unitPalettes)
            {
                new ColorPaletteIOManager().SaveSteamLocal(unitPalette.Value);
            }

            var pallet = SingletonMonoBehaviour<PaletteHolder>.Instance.unitPalettes[unitVO.unitTypeSelector.GetValue()];
            // The unit is built from the in-memory parts, not from the files just saved.
            var unitView = new VEUnitCreator().CreateUnit(partVOs, pallet, false);
            SingletonMonoBehaviour<UnitHolder>.Instance.SetUnitView(unitVO.unitTypeSelector.GetValue(), unitView);

            // Forced notify, so listeners react even if the flag is already true.
            unitVO.isRecreate.SetValueAndForceNotify(true);
        }).AddTo(view);
    }
}
