/*
 * Plays the serialized tween on this transform in two cases: when the pointer enters the UI
 * graphic, and when it presses the graphic with the left button held. The subscriptions end with
 * the GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using UniRx;
using UniRx.Triggers;

public class DeprecatedGraphicButtonView : MonoBehaviour,ILevelEditView{

	public MaskableGraphic graphic;

	[SerializeField]
	private TweenType tweenType;

	void Start () {
		graphic.OnPointerEnterAsObservable().Subscribe (_ => this.transform.Tween(tweenType)).AddTo(this.gameObject);
		graphic.OnPointerDownAsObservable().Where(
			_ => Input.GetMouseButton(0)
		).Subscribe (_ => this.transform.Tween(tweenType)).AddTo(this.gameObject);
	}

}
