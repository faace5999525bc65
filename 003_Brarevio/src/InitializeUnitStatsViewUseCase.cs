/*
 * Subscribes, for the level view's lifetime, to changes in the unit collection's size, and on each
 * change counts the units of every UnitType value.
 */
using System;
using System.Linq;
using UniRx;
using UnityEngine;

public class InitializeUnitStatsViewUseCase : ILevelUseCase
{
    public void Initialize()
    {
        LevelView view = this.GetView();
        ILevelRepository repository = this.GetLevelRepository();
        UnitType[] unitTypes = (UnitType[])Enum.GetValues(typeof(UnitType));

        repository.UnitsVO.GetReactiveCollection().ObserveCountChanged().Subscribe(i =>
        {
            foreach(UnitType type in unitTypes)
            {
                int count = repository.UnitsVO.GetReactiveCollection().Where(u => u.unitType == type).Count();
            }
        }).AddTo(view);
    }
}
