/*
 * Hides the object whenever the observed level becomes zero or greater. Negative values, such as
 * the -1 the state-change reset forces, are ignored.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using System.Linq;
using Brarevio.UI;

internal class OnSelectingLevelChangedDialogHideObserver
{
    internal static void Observe(GameObject gameObject, IntReactiveProperty observedLevel)
    {
        observedLevel
            .Where(l => 0 <= l)
            .Subscribe(_ => gameObject.SetActive(false))
            .AddTo(gameObject);
    }
}
