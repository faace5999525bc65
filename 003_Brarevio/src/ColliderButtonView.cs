/*
 * Plays the serialized tween on this transform when the mouse enters or presses the 3D collider
 * hitbox. The subscriptions end with the GameObject.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;

public class ColliderButtonView : MonoBehaviour, IView{

	public Collider hitbox;

	[SerializeField]
	private TweenType tweenType;

	// Use this for initialization
	void Start(){
		hitbox.OnMouseEnterAsObservable ().Subscribe (_ => this.transform.Tween(tweenType)).AddTo(this.gameObject);
		hitbox.OnMouseDownAsObservable ().Subscribe (_ => this.transform.Tween(tweenType)).AddTo(this.gameObject);
	}
}
