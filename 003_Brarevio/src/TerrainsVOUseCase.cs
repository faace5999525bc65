using Brarevio.Framework;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

/// <summary>
/// Builds a view for each terrain of the level. In the Unit state, hovering a terrain that takes
/// units moves the unit cursor onto it, and a click places the selected unit there as an undoable
/// UnitCommand when its colour still has resources.
/// </summary>
public static class TerrainsVOUseCase
{
    public static void Execute(LevelDataVO levelDataVO, CommandStackVO commandStackVO, TerrainViewsVO terrainViewsVO,
        MousePointerVO mousePointerVO, UnitCursorVO unitCursorVO, ResourcesVO resourcesVO, UnitSelecterVO unitSelecterVO,
        UnitsVO unitsVO, GameStateVO gameStateVO)
    {
        levelDataVO.TerrainVOs.GetReactiveCollection()
            .ObserveAdd()
            .Subscribe(e =>
            {
                var prefab = SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.terrainsSO.infos[e.Value.type].prefab;
                terrainViewsVO.Push(Object.Instantiate(prefab, e.Value.position, Quaternion.identity));
            })
            .AddTo(CurrentSceneObserver.Observer);

        terrainViewsVO.GetReactiveCollection()
            .ObserveAdd()
            .Where(e => e.Value.canPlaceUnit)
            .Subscribe(e =>
            {
                var view = e.Value;
                // Units take the cell on top of the terrain block.
                var placePosition = view.transform.position + Vector3.up;
                view.hitbox.OnMouseEnterAsObservable()
                    .Where(_ => gameStateVO.gameState.Value == GameState.Unit)
                    .Subscribe(_ =>
                    {
                        unitCursorVO.position.SetVector(placePosition);
                        mousePointerVO.SetIsOnInteractiveTerrain(true);
                    })
                    .AddTo(view);
                view.hitbox.OnMouseExitAsObservable()
                    .Subscribe(_ => mousePointerVO.SetIsOnInteractiveTerrain(false))
                    .AddTo(view);
                view.hitbox.OnMouseDownAsObservable()
                    .Where(_ => gameStateVO.gameState.Value == GameState.Unit && mousePointerVO.canPlaceUnit.Value)
                    .Where(_ => 0 < resourcesVO.GetCurrentResource(unitSelecterVO.currentType.Value, unitsVO.GetUnitsResourceTypes()))
                    .Subscribe(_ => commandStackVO.Register(new UnitCommand(unitSelecterVO.currentType.Value, placePosition)))
                    .AddTo(view);
            })
            .AddTo(CurrentSceneObserver.Observer);
    }
}
