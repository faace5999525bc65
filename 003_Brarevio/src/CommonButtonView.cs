/*
 * A button view that, when enabled, plays a short scale pulse when the pointer enters it. Its
 * Initialize records the resting scale that each pulse grows from and returns to, so Initialize
 * must run before the first hover.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

#pragma warning disable 1591
public class CommonButtonView : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IInitializer
{
	[SerializeField] Button button = default;
	[SerializeField] List<GameState> validStates = default;
	[SerializeField] bool isPointAnimate = default;
	[SerializeField] string toolTipInfo = default;

	Vector3 initialScale;

	public Button GetButton()
	{
		return this.button;
	}

    public void Initialize()
    {
		// Until this runs, initialScale is Vector3.zero, so a pulse would shrink the button to
		// nothing.
		this.initialScale = this.transform.localScale;
    }

	public bool IsValidState()
	{
		return false;
	}

	/// <summary>Called when the mouse enters the GUIElement.</summary>
	public void OnPointerEnter(PointerEventData eventData)
	{
		if (this.isPointAnimate)
		{
			// Completing any running pulse first lets its OnComplete restore the resting scale
			// before the new pulse starts.
			this.transform.DOKill(true);
			// It grows to 1.3x over 0.1s and yoyos back over another 0.1s; SetUpdate(true) keeps
			// it running while Time.timeScale is 0.
			this.transform.DOScale(initialScale * 1.3f, 0.1f).SetLoops(2, LoopType.Yoyo).SetUpdate(true).OnComplete(() =>
			{
				this.transform.localScale = this.initialScale;
			});
		}
		if (this.toolTipInfo.Length != 0)
		{
		}
	}

	/// <summary>Called when the mouse is not any longer over the GUIElement.</summary>
	public void OnPointerExit(PointerEventData eventData)
	{
		if (this.toolTipInfo.Length != 0)
		{

		}
	}

}
#pragma warning restore 1591
