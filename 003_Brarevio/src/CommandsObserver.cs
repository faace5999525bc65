/*
 * Wires the level's command stack to its effects. Adding a command to the undo stack runs its
 * Redo, adding one to the redo stack runs its Undo, and the redo button calls vo.Redo. Whenever
 * the undo stack's count changes, the units referenced by its UnitCommand entries are reconciled
 * with the repository's unit list. Newly referenced units are registered with per-unit state and
 * subscriptions, and units no longer referenced are deregistered. Every subscription made here is
 * disposed with the level view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UniRx.Triggers;

public class CommandsObserver : ILevelUseCase
{
    public void Initialize()
    {
        var view = this.GetView();
        var repository = this.GetLevelRepository();
        var vo = repository.CommandStackVO;

        // Pushing a command onto the undo stack is what applies it, because the add handler calls
        // Redo.
        vo.undoStack
            .GetReactiveCollection()
            .ObserveAdd()
            .Subscribe(c => c.Value.Redo())
            .AddTo(view);

        vo.undoStack
            .GetReactiveCollection()
            .ObserveCountChanged()
            .Subscribe(_ =>
            {
                // The undo stack is the source of truth for which units exist. For example, if it
                // references A and B while UnitsVO holds A, then B is registered.
                var units = GetUnitsFromCommandStack();
                var unitVOs = repository.UnitsVO.GetReactiveCollection().ToList();
                units.Where(u => !unitVOs.Contains(u)).ToList().ForEach(u =>
                {
                    repository.UnitsVO.Push(u);
                    repository.TerrainViewsVO.Push(u.TerrainView);
                    // Hit boxes are active only while the state is Wave. The subscription ends
                    // with the unit's GameObject.
                    repository.GameStateVO.gameState.Subscribe(s => u.SetNotInteractiveHitBoxesActive(s == GameState.Wave)).AddTo(u.gameObject);
                    var unitVO = new UEUnitVO(u.unitType);
                    ObserveVOView.ObserveVOInChildren(u.gameObject, unitVO);
                    ObserveVOView.ObserveVOInChildren(u.gameObject, repository.ProjectilesVO);
                    // ForceNotify makes observers receive Spawn even if that value was already
                    // set.
                    unitVO.notifiedState.SetValueAndForceNotify(UEUnitState.Spawn);
                    repository.UEUnitVOs.Add(unitVO);
                    // First makes this run once, when the unit is destroyed, so its unit VO leaves
                    // the list.
                    u.OnDestroyAsObservable().First().Subscribe(d => repository.UEUnitVOs.Remove(unitVO));
                    u.SetNotInteractiveHitBoxesActive(false);
                });
                // Units whose commands are no longer on the undo stack are dropped from the units
                // and terrain views.
                unitVOs.Where(u => !units.Contains(u)).ToList().ForEach(u =>
                {
                    repository.UnitsVO.Deregister(u);
                    repository.TerrainViewsVO.GetReactiveCollection().Remove(u.TerrainView);
                });
            })
            .AddTo(this.GetView());

        vo.redoStack
            .GetReactiveCollection()
            .ObserveAdd()
            .Subscribe(c => c.Value.Undo())
            .AddTo(view);

        // A click counts only if the left mouse button was released in that frame.
        view.redoButton
            .OnPointerClickAsObservable()
            .Where(_ => UnityEngine.Input.GetMouseButtonUp(0))
            .Subscribe(_ => vo.Redo())
            .AddTo(view);
    }

    /// <summary>
    /// Returns units in undo-stack order. A unit appears once for each UnitCommand that references
    /// it.
    /// </summary>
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
