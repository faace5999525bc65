/*
 * Sends true through the leaderboard controller's toggle subject on each click of the ranking
 * graphic where the left mouse button was released that frame; the subscription is disposed with
 * the graphic.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using KFrame = Brarevio.Framework.SingletonMonoBehaviour<Brarevio.Framework.MySingletonSteamLeaderboardController>;

internal class OnLeaderboardButtonClickedShowAndHideLeaderboardObjectObserver
{
	internal static void Observe(
		Graphic rankingButton
	)
	{
		rankingButton
			.OnPointerClickAsObservable()
			.Where(_ => Input.GetMouseButtonUp(0))
			.Subscribe(_ =>
			{
				KFrame.Instance.Togglable.ToggleSubject.OnNext(true);
			})
			.AddTo(rankingButton);
	}
}
