/*
 * Tints each mode button's first child with the active color when its mode is the current one, and
 * with white otherwise.
 */
using DalriVia.View;
using TMPro;
using UniRx;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Brarevio.LevelEdit
{
    class OnLevelEditModeChangedSetColorObserver
    {
        internal static void Observe(ReactiveProperty<LevelEditMode> levelEditorMode, Dictionary<LevelEditMode, DeprecatedGraphicViewModel> modeButtons)
        {
            GameObject observer = new GameObject("Observer");
            modeButtons.ToList().ForEach(kvp =>
            {
                // Only the first child's Graphic is tinted, so every button needs at least one
                // child that has a Graphic.
                var graphic = kvp.Value.transform.GetChild(0).GetComponent<UnityEngine.UI.Graphic>();
                // Each button gets its own subscription, and the current value is emitted on
                // subscribe, which sets the colors straight away.
                levelEditorMode.Subscribe(mode =>
                {
                    graphic.color = kvp.Key == mode ?
                        SingletonMonoBehaviour<MyUtility>.Instance.GetButtonActiveColor() : Color.white;
                }).AddTo(observer);
            });
        }
    }
}
