/*
 * Holds a list of unit bodies; Initialize accepts tiles, a menu mode and a stat VO and does
 * nothing.
 */
using System.Collections.Generic;
using UniRx;

public class DeprecatedUnitDisplayViewsUseCase
{
    private List<UnitBaseView> bodies = new List<UnitBaseView>();

    public void Initialize(
        List<EditableTerrainView> unitDisplayTiles,
        ReactiveProperty<LevelSelectMenuMode> menuMode,
        MySteamUserStatVO mySteamUserStatVO)
    {

    }
}
