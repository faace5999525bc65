/*
 * On every mode change, and once at subscription for the current mode, shows each menu object
 * whose mode list contains the new mode and hides every other one.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace Brarevio.LevelEdit
{
    internal class OnModeChangedActivateMenuesObserver
    {
        internal static void Observe(ReactiveProperty<KFLevelEditUIMode> selectingMode, Dictionary<GameObject, List<KFLevelEditUIMode>> menues)
        {
            var observer = new GameObject("Observer");

            selectingMode
                .Subscribe(m => menues.ToList().ForEach(kvp =>
                {
                    kvp.Key.SetActive(kvp.Value.Contains(m));
                }))
                .AddTo(observer);
        }
    }
}
