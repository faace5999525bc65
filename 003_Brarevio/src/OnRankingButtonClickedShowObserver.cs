/*
 * On a left-button click, sets the leaderboard name to "Endless " plus the one-based endless
 * level, so level 2 gives "Endless 3". It then sends true to toggle the leaderboard.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using KFrame = Brarevio.Framework.SingletonMonoBehaviour<Brarevio.Framework.MySingletonSteamLeaderboardController>;

internal class OnRankingButtonClickedShowObserver
{
	internal static void Observe(
		TextButtonView text,
		IntReactiveProperty endlessLevel
	)
	{
		text.hitbox
			.OnPointerClickAsObservable()
			.Where(_ => Input.GetMouseButtonUp(0))
			.Subscribe(_ =>
			{
				KFrame.Instance.currentName.Value = "Endless " + (endlessLevel.Value + 1);
				KFrame.Instance.Togglable.ToggleSubject.OnNext(true);
			})
			.AddTo(text);
	}
}
