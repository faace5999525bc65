/*
 * Whenever the challenge or endless level holds a non-negative value, including at subscription,
 * updates the sub buttons. Each button listed in the info table is shown only if its info state
 * equals the current level select state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;
using Brarevio.UI;

internal class OnSelectedLevelChangedSubButtonsShowAndHideObserver
{
	internal static void Observe(
		Dictionary<LevelSelectSubButtonType, TextButtonView> subButtons,
		Dictionary<LevelSelectSubButtonType, LevelSelectButtonInfo> subButtonsInfo,
		ReactiveProperty<KFLevelSelectState> state,
		IntReactiveProperty challengeLevel,
		IntReactiveProperty endlessLevel
	)
	{
		GameObject gameObject = new GameObject("Observer");

		challengeLevel
			.Where(l => 0 <= l)
			.Subscribe(_ => { ActivateButtonsByState(subButtons, subButtonsInfo, state.Value); })
			.AddTo(gameObject);

		endlessLevel
			.Where(l => 0 <= l)
			.Subscribe(_ => { ActivateButtonsByState(subButtons, subButtonsInfo, state.Value); })
			.AddTo(gameObject);
	}

	/// <summary>
	/// Only keys in subButtonsInfo are touched, and each must exist in subButtons or the indexer
	/// throws KeyNotFoundException. Buttons missing from the info table keep their current active
	/// state.
	/// </summary>
	private static void ActivateButtonsByState(
		Dictionary<LevelSelectSubButtonType, TextButtonView> subButtons,
		Dictionary<LevelSelectSubButtonType, LevelSelectButtonInfo> subButtonsInfo,
		KFLevelSelectState state
	)
	{
		subButtonsInfo.ToList().ForEach(kvp =>
		{
			subButtons[kvp.Key].gameObject.SetActive(kvp.Value.state == state);
		});
	}
}
