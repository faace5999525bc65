using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UniRx.Triggers;

public class CommandsObserver : ILevelUseCase
{
    public void Initialize()
    {
        var v = this.GetView();
        var r = this.GetLevelRepository();
        var vo = r.CommandStackVO;

        // Pushing a command onto the undo stack applies it at once, so registering a command is
        // enough to run it.
        vo.undoStack
            .GetReactiveCollection()
            .ObserveAdd()
            .Subscribe(c => c.Value.Redo())
            .AddTo(v);

        // Any change in undo stack size rebuilds the placed unit set, so undo, redo and new
        // placements all go through this one diff.
        vo.undoStack
            .GetReactiveCollection()
            .ObserveCountChanged()
            .Subscribe(_ =>
            {
                var units = GetUnitsFromCommandStack();
                var unitVOs = r.UnitsVO.GetReactiveCollection().ToList();
                // Units present in the command stack but not yet registered are set up here
                // exactly once; the Contains check keeps repeated count changes from duplicating
                // them.
                units.Where(u => !unitVOs.Contains(u)).ToList().ForEach(u =>
                {
                    r.UnitsVO.Push(u);
                    r.TerrainViewsVO.Push(u.TerrainView);
                    // Hit boxes outside the interactive set are only live during a wave; the
                    // subscription ends with the unit's game object.
                    r.GameStateVO.gameState.Subscribe(s => u.SetNotInteractiveHitBoxesActive(s == GameState.Wave)).AddTo(u.gameObject);
                    var unitVO = new UEUnitVO(u.unitType);
                    ObserveVOView.ObserveVOInChildren(u.gameObject, unitVO);
                    ObserveVOView.ObserveVOInChildren(u.gameObject, r.ProjectilesVO);
                    unitVO.notifiedState.SetValueAndForceNotify(UEUnitState.Spawn);
                    r.UEUnitVOs.Add(unitVO);
                    // The unit VO leaves the per-frame list when its unit is destroyed, so the
                    // frame loop never touches a dead unit.
                    u.OnDestroyAsObservable().First().Subscribe(d => r.UEUnitVOs.Remove(unitVO));
                    u.SetNotInteractiveHitBoxesActive(false);
                });
                // Units no longer backed by a command, as after an undo, are deregistered along
                // with their terrain view.
                unitVOs.Where(u => !units.Contains(u)).ToList().ForEach(u =>
                {
                    r.UnitsVO.Deregister(u);
                    r.TerrainViewsVO.GetReactiveCollection().Remove(u.TerrainView);
                });
            })
            .AddTo(this.GetView());

        // Moving a command onto the redo stack reverts it right away.
        vo.redoStack
            .GetReactiveCollection()
            .ObserveAdd()
            .Subscribe(c => c.Value.Undo())
            .AddTo(v);

        // Only a left button release counts as a click.
        v.redoButton
            .OnPointerClickAsObservable()
            .Where(_ => UnityEngine.Input.GetMouseButtonUp(0))
            .Subscribe(_ => vo.Redo())
            .AddTo(v);
    }

    List<Unit> GetUnitsFromCommandStack()
    {
        return this.GetLevelRepository()
            .CommandStackVO.undoStack
            .GetReactiveCollection()
            .Where(c => c is UnitCommand)
            .Select(c => ((UnitCommand)c).unit)
            .ToList();
    }
}
