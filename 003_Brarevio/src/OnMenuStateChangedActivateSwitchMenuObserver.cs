/*
 * On each menu type change, including the current value at subscription, shows only the dialogs
 * mapped to that type and hides the rest. The switch menu dialog is shown for every type except
 * None.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;
using DalriVia.View;

internal class OnMenuStateChangedActivateSwitchMenuObserver
{
	internal static void Observe(
		Dictionary<DeprecatedShowableViewModel, LevelUIMenu> menues,
		DeprecatedShowableViewModel switchMenuDialog,
		ReactiveProperty<LevelUIMenu> currentMenuType
	)
	{
		GameObject gameObject = new GameObject("Observer");

		currentMenuType
			.Subscribe(t =>
			{
				menues
					.ToList()
					.ForEach(kvp => { kvp.Key.IsShown.Value = (kvp.Value == t); });

				switchMenuDialog.IsShown.Value = (t != LevelUIMenu.None);
			})
			.AddTo(gameObject);
	}
}
