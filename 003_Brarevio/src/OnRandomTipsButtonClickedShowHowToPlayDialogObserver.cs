/*
 * Opens the dialog on a left-button click of the tips button and closes it when the shield reports
 * a click. SetValueAndForceNotify makes subscribers react even if the flag already holds that
 * value. Both subscriptions are disposed with the button.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using Brarevio.Framework;

internal class OnRandomTipsButtonClickedShowHowToPlayDialogObserver
{
	internal static void Observe(
		Graphic detailRandomTipsButton,
		ShowableViewModel dialog,
		GraphicViewModel shield
	)
	{
		detailRandomTipsButton
			.OnPointerClickAsObservable()
			.Where(_ => Input.GetMouseButtonUp(0))
			.Subscribe(_ =>
			{
				dialog.IsShown.SetValueAndForceNotify(true);
			})
			.AddTo(detailRandomTipsButton);

		shield
			.GetFlag(GraphicViewFlag.MouseClicked)
			.Where(_ => Input.GetMouseButtonUp(0))
			.Subscribe(_ =>
			{
				dialog.IsShown.SetValueAndForceNotify(false);
			})
			.AddTo(detailRandomTipsButton);
	}
}
