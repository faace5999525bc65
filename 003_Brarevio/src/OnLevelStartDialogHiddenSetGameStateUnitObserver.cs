/*
 * Sets the game state to Unit each time the shown flag turns false after having been true at least
 * once; the initialized guard ignores an initial false value. Subscriptions live on a new
 * "Observer" object.
 */
using UnityEngine;
using UniRx;

internal class OnLevelStartDialogHiddenSetGameStateUnitObserver
{
	internal static void Observe(
		BoolReactiveProperty isShown,
		GameStateVO gameStateVO
	)
	{
		GameObject gameObject = new GameObject("Observer");

		bool initialized = false;

		isShown
			.Where(b => b)
			.Subscribe(_ =>
			{
				initialized = true;
			})
			.AddTo(gameObject);

		isShown
			.Where(b => !b && initialized)
			.Subscribe(_ =>
			{
				gameStateVO.gameState.Value = GameState.Unit;
			})
			.AddTo(gameObject);
	}
}
