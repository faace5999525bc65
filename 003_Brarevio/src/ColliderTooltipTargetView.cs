/*
 * Spawns a tooltip canvas whenever the mouse enters this object's collider.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;

[RequireComponent(typeof(Collider))]
public class ColliderTooltipTargetView : AbstractTooltipView{

	Collider hitbox;

	// Use this for initialization
	void Start () {
		hitbox = GetComponent<Collider> ();
		// Each enter creates a new canvas. It is passed tooltipText and the collider's world Y as
		// its vertical position.
		hitbox.OnMouseEnterAsObservable().Subscribe (_ => 
			SingletonMonoBehaviour<PrefabHolder>.Instance.
			Instantiate<LeftMenuTooltipCanvas>(MyPrefabType.LeftMenuTooltipCanvas).
			SetText(tooltipText, hitbox.transform.position.y)
		).AddTo(this.gameObject);
	}
}
