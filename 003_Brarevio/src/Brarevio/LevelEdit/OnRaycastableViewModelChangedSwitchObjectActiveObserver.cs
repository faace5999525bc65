/*
 * Shows or hides a set of objects when views enter the given state. Any view in the first list
 * activates every target. Any view in the second list deactivates them all.
 */
using DalriVia.View;
using UnityEngine;
using UniRx;
using System.Collections.Generic;

namespace Brarevio.LevelEdit
{
    class OnRaycastableViewModelChangedSwitchObjectActiveObserver
    {
        internal static void Observe(List<DeprecatedGraphicViewModel> toActivateViews, List<DeprecatedGraphicViewModel> toDeactivateViews, List<GameObject> targets, GraphicViewState state)
        {
            toActivateViews.ForEach(v =>
            {
                // The state argument picks which flag both lists react to, for example mouse
                // clicks.
                v.GetFlagOrInitialize(state)
                    .Where(b => b)
                    .Subscribe(_ =>
                        {
                            targets.ForEach(t => t.SetActive(true));
                        }
                    )
                    .AddTo(v);
            });

            toDeactivateViews.ForEach(v =>
            {
                v.GetFlagOrInitialize(state)
                    .Where(b => b)
                    .Subscribe(_ =>
                        {
                            targets.ForEach(t => t.SetActive(false));
                        }
                    )
                    .AddTo(v);
            });
        }
    }
}
