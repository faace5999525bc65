/*
 * Opens the given dialog and hides every sub-button when the text button's hitbox is clicked; the
 * subscription lasts as long as the dialog object.
 */
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio
{
	namespace UI
	{
		internal class OnBackButtonClickedDialogShowObserver
		{
			internal static void Observe(GameObject dialog, TextButtonView textButtonView, System.Collections.Generic.Dictionary<LevelSelectSubButtonType, TextButtonView> subButtons)
			{
				// Only clicks where the left mouse button was released this frame pass, so right
				// and middle clicks are ignored.
				textButtonView.hitbox.OnPointerClickAsObservable()
				  .Where(_ => Input.GetMouseButtonUp(0))
				  .Subscribe(_ =>
				  {
					  dialog.SetActive(true);
					  subButtons.Values.ToList().ForEach(b =>
					  {
						  b.gameObject.SetActive(false);
					  });
				  })
				  .AddTo(dialog);
			}
		}
	}
}
