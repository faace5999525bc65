/*
 * Two-step confirm button. The first click arms it: the graphic turns the confirm colour and the
 * Confirm sound plays. A second click while armed plays Enter and runs del. Moving the pointer off
 * the graphic disarms it and restores the starting colour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using UniRx;
using UniRx.Triggers;

using DG.Tweening;

public class ConfirmButtonView : AnimationUIView {

	public ConfirmButtonDelegate del = () => {
		return;
	};

	bool initialized = false;
	bool clicked = false;
	Color initialColor;

	public Graphic graphic;

	void Start () {
		initialColor = graphic.color;
		this.graphic.OnPointerClickAsObservable ().Subscribe (
			_ => {
				if (clicked) {
					SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Enter);
					// clicked stays true after del runs, so each further click invokes del again.
					this.del();
					
				}else{
					clicked = true;
				}
			}).AddTo(this);

		this.graphic.OnPointerExitAsObservable().Subscribe(
				_ => clicked = false
			).AddTo(this);

		// ObserveEveryValueChanged also emits the current value, false, as soon as it subscribes.
		// initialized is still false then and is set only afterwards, so that first emission
		// neither resets the colour nor plays a sound.
		this.ObserveEveryValueChanged(t => t.clicked).Subscribe(
			c => {
				if (clicked) {
					graphic.color = SingletonMonoBehaviour<MyUtility>.Instance.GetButtonConfirmColor();
					SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Confirm);
				} else {
					if (initialized){
						graphic.color = initialColor;
						SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Enter);
					}
				}
			}).AddTo(this);

		initialized = true;
	}
}
