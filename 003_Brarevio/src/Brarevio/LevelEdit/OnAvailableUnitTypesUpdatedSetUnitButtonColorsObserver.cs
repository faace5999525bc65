/*
 * Recolors every unit button whenever the count of available unit types changes: a type found in
 * UnitTypes gets its resource color from MyUtility, any other type gets grey.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using DalriVia.View;
using UniRx;
using UnityEngine;
using Brarevio;

namespace Brarevio.LevelEdit
{
    internal class OnAvailableUnitTypesUpdatedSetUnitButtonColorsObserver
    {
        internal static void Observe(UnitTypesVO availableUnits, Dictionary<UnitType, DeprecatedGraphicViewModel> buttons)
        {
            var observerGameObject = new GameObject("Observer");
            // The count is polled each frame and its first value is pushed at once, so colors are
            // set on start; only a change in count triggers a recolor.
            availableUnits.ObserveEveryValueChanged(observe => observe.UnitTypes.Count)
                          .Subscribe(_ => buttons.ToList().ForEach(kvp => kvp.Value.GetComponent<Graphic>().color = availableUnits.UnitTypes.Contains(kvp.Key) ? SingletonMonoBehaviour<MyUtility>.Instance.GetResourceColor(kvp.Key) : Color.grey))
                          .AddTo(observerGameObject);
        }
    }
}
