/*
 * Wires the unit selector icons. Icons receive unit types by position from the fixed types list,
 * and clicking an icon makes its type current. Each icon is initialized with whether the level
 * allows its type. A change of current type unselects every icon and selects the one at the type's
 * integer value. The first allowed type is selected at the end.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UniRx.Triggers;

public class InitializeUnitSelecterViewUseCase : ILevelUseCase
{
    private List<UnitType> types;
    public InitializeUnitSelecterViewUseCase()
    {
        types = new List<UnitType>() {UnitType.BlueKiritan,UnitType.BlueZunko,UnitType.BlueItako, UnitType.RedKiritan,UnitType.RedZunko,UnitType.RedItako, UnitType.GreenKiritan,UnitType.GreenZunko,UnitType.GreenItako};
    }

    public void Initialize()
    {
        var selecterView = this.GetView().unitSelectorView;
        var selecterVO = this.GetLevelRepository().UnitSelectorVO;
        var allowedUnitTypes = this.GetLevelRepository().LevelDataVO.AvailableUnits.UnitTypes;
        // Icons are paired with types by index, so there can be no more icons than the nine listed
        // types.
        for (var i = 0; i < selecterView.icons.Count; i++)
        {
            selecterView.icons[i].type = types[i];
        }

        selecterView.icons.ForEach(i =>
        {
            i.image.OnPointerClickAsObservable().Subscribe(_ =>
            {
                selecterVO.currentType.Value = i.type;
            });
        });

        selecterView.icons.ToList().ForEach(i =>
        {
            i.Initialize(allowedUnitTypes.Contains(i.type));
        });

        selecterVO.currentType.Subscribe(type =>
        {
            selecterView.icons.ForEach(v =>
            {
                v.OnUnselected();
            });
            // Selects the icon at position (int)type. This highlights the clicked icon only where
            // the types list order matches the enum's numeric order.
            selecterView.icons[(int)type].OnSelected();
        });

        // Forcing the notify applies the highlight even if currentType already holds this value.
        // First throws when the level allows no unit types.
        selecterVO.currentType.SetValueAndForceNotify(allowedUnitTypes.First());
    }
}
