/*
 * Base for UI elements that play TransformAnimations on their own transform in response to events.
 * A serialized AnimationUIType chosen in the inspector can wire the standard scale behaviour in
 * Awake. Otherwise, callers attach animations to activation changes or to pointer down, enter and
 * exit on the hitbox graphic. Every subscription is tied to this component with AddTo, so it ends
 * when the component is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

using UniRx;
using UniRx.Triggers;


public class AnimationUIView : MonoBehaviour {

	/// <summary>
	/// Shared by every instance. It is true only while the left mouse button is held, so the scale
	/// press animation ignores other buttons.
	/// </summary>
	static DelegateCondition leftClickDelegate = new DelegateCondition( () => Input.GetMouseButton(0) );
	/// <summary>
	/// One TransformAnimationScale instance is shared by all scale UIs, since Play takes the target
	/// transform as an argument.
	/// </summary>
	static TransformAnimation zoomAnimation = new TransformAnimationScale();

	[SerializeField]
	private AnimationUIType animationUIType;

	public MaskableGraphic hitbox;

	/// <summary>
	/// Runs in Awake, so hitbox must already be assigned in the inspector when the type is Scale.
	/// </summary>
	void Awake(){
		switch (animationUIType) {
		case AnimationUIType.None:
			break;
		case AnimationUIType.Scale:
			SetAsScaleUI ();
			break;
		}
	}

	public void PlayAnimation(TransformAnimation transformAnimation){
		transformAnimation.Play (this.transform);
	}

	public void SetAsScaleUI(){
		SetOnPointerDownAnimation(zoomAnimation, leftClickDelegate);
		SetOnPointerEnterAnimation(zoomAnimation, null);
		SetOnPointerExitAnimation(zoomAnimation, null);
	}

	/// <summary>
	/// Polls activeSelf every frame and plays the animation when it equals activeCondition and the
	/// optional condition passes.
	/// </summary>
	public void SetOnActiveAnimation(TransformAnimation transformAnimation, bool activeCondition,  DelegateCondition condition = null){
		this.gameObject
			.ObserveEveryValueChanged ( o => o.activeSelf )
			.Where ( a => a == activeCondition )
			.Where (_ => condition == null ||  condition ())
			.Subscribe (
				_ => {
					transformAnimation.Play (this.transform); 
				}).AddTo (this);
	}
	/// <summary>
	/// Listens on the hitbox graphic but animates this transform, which may be a different object.
	/// Each call adds another subscription.
	/// </summary>
	public void SetOnPointerDownAnimation(TransformAnimation transformAnimation, DelegateCondition condition = null){
		hitbox.OnPointerDownAsObservable()
			.Where (_ => condition == null ||  condition ())
			.Subscribe (
				_ => {
					transformAnimation.Play (this.transform); 
				}).AddTo (this);
	}

	public void SetOnPointerEnterAnimation(TransformAnimation transformAnimation, DelegateCondition condition = null){
		hitbox.OnPointerEnterAsObservable()
			.Where (_ => condition == null || condition ())
			.Subscribe (
				_ => {
					transformAnimation.Play (this.transform); 
				}).AddTo(this);
	}

	public void SetOnPointerExitAnimation(TransformAnimation transformAnimation, DelegateCondition condition = null){
		hitbox.OnPointerExitAsObservable()
			.Where (_ => condition == null || condition ())
			.Subscribe (
				_ => {
					transformAnimation.Play (this.transform);
				}).AddTo(this);
	}
}
