/*
 * A text label that mirrors its string into an optional second Text. When the string actually
 * changes, it plays the configured sound and either a squash-and-stretch pulse or a slide-in on
 * animationParent. Each animation first completes any earlier one, then restores the captured
 * scale or position when it ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 1591
public class CommonTextView : MonoBehaviour
{

	[SerializeField] Text text;
	[SerializeField] Text text2;
	[SerializeField] GameObject animationParent;
	[SerializeField] TextAnimationType animationType;
	[SerializeField] Vector3 scale = new Vector3(0.75f, 2.0f, 0.75f);
	[SerializeField] float slideDuration;
	[SerializeField] Vector3 slideDistance;
	[SerializeField] SE se;

	public void SetText(string sentence)
	{
		// The old text is compared before it is overwritten, so setting the same string again
		// plays no sound and no animation.
		if (this.text.text != sentence)
		{
			this.Animate();
		}
		this.text.text = sentence;
		if (this.text2 != null)
		{
			this.text2.text = sentence;
		}
	}

	private void Animate()
	{
		switch (this.animationType)
		{
			case TextAnimationType.None:
				break;
			case TextAnimationType.Scale:
				SingletonMonoBehaviour<SoundManager>.Instance.Play(this.se, 0.0f);
				this.animationParent?.transform.DOKill(true);
				var localScale = this.animationParent.transform.localScale;
				// Each axis is multiplied by the field, so a parent at (1,1,1) with the default
				// scale field targets (0.75,2,0.75).
				var endValue = new Vector3(localScale.x * this.scale.x, localScale.y * this.scale.y, localScale.z * this.scale.z);
				// Four yoyo loops of 0.075s make two out-and-back pulses over 0.3s, after which
				// the captured scale is reapplied.
				this.animationParent.transform.DOScale(endValue, 0.075f).SetLoops(4, LoopType.Yoyo).SetEase(Ease.InOutSine).SetUpdate(true).OnComplete(() =>
				{
					this.animationParent.transform.localScale = localScale;
				});
				break;

			case TextAnimationType.SlideIn:
				SingletonMonoBehaviour<SoundManager>.Instance.Play(this.se, 0.0f);
				this.animationParent?.transform.DOKill(true);
				var position = this.animationParent.transform.localPosition;
				// From(true) treats slideDistance as an offset, so the parent jumps to its
				// position plus that offset and slides back to where it was.
				this.animationParent.transform.DOLocalMove(this.slideDistance, this.slideDuration, false).From(true).SetUpdate(true).OnComplete(() =>
				{
					this.animationParent.transform.localPosition = position;
				});
				break;
		}
	}
}
#pragma warning restore 1591
