/*
 * Opens the given workshop browse window on any pointer click on the button's hitbox, with the
 * subscription tied to the button view.
 */
using UniRx;
using UniRx.Triggers;

internal class OnLevelEditWorkshopButtonClickedShowWorkshopWindowObserver
{
	internal static void Observe(
		TextButtonView textButtonView,
		MySingletonSteamWorkshopBrowse instance
	)
	{
		textButtonView.hitbox
			.OnPointerClickAsObservable()
			.Subscribe(_ =>
			{
				instance.Show();
			})
			.AddTo(textButtonView);
	}
}
