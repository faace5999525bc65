/*
 * Each left click on the switch button flips the level UI menu between Normal and Detail; any
 * other menu value is left as it is.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

internal class OnSwitchMenuButtonClickedMenuStateChangeObserver
{
    internal static void Observe(Graphic switchMenuButton, ReactiveProperty<LevelUIMenu> switchUIVO)
    {
        // Left-button-up in the same frame drops clicks made with other mouse buttons.
        switchMenuButton.OnPointerClickAsObservable()
        .Where(_ => Input.GetMouseButtonUp(0))
        .Subscribe(_ =>
        {
            switch (switchUIVO.Value)
            {
                case LevelUIMenu.Normal:
                    switchUIVO.SetValueAndForceNotify(LevelUIMenu.Detail);
                    break;
                case LevelUIMenu.Detail:
                    switchUIVO.SetValueAndForceNotify(LevelUIMenu.Normal);
                    break;
            }
        })
        .AddTo(switchMenuButton);
    }
}
