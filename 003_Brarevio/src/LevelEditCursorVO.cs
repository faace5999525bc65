/*
 * Reactive state of the level edit cursor: the chosen terrain (Grass at start) and unit, the
 * eraser, active and clicked flags, and a position.
 */
using UniRx;
using UnityEngine;

public class LevelEditCursorVO : IVO
{
    public ReactiveProperty<EditableTerrainType> terrainType = new ReactiveProperty<EditableTerrainType>(EditableTerrainType.Grass);
    public ReactiveProperty<UnitType> unitType = new ReactiveProperty<UnitType>();
    public BoolReactiveProperty isEraser = new BoolReactiveProperty(false);
    public BoolReactiveProperty isActive = new BoolReactiveProperty(false);
    public BoolReactiveProperty hasClicked = new BoolReactiveProperty(false);
    public ReactiveVector3 reactiveVector3 = new ReactiveVector3(Vector3.zero);
}
