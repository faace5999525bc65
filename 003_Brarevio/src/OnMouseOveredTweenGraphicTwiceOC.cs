/*
 * Each time the mouse-over flag turns true, the target graphic moves by the configured offset and
 * back twice in unscaled time. It then snaps exactly to its starting local position.
 */
using System;
using DG.Tweening;
using DalriVia.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(DeprecatedGraphicViewModel))]
public class OnMouseOveredTweenGraphicTwiceOC : MonoBehaviour {
	[SerializeField]
	private Graphic targetGraphic;
	
	[SerializeField]
	private Vector3 movement;

	[SerializeField]
	private float duration;

	[SerializeField]
	private float delay;
	
	

	private DeprecatedGraphicViewModel model;
	
	private Vector3 initialPosition;


	private void Start() {
		model = GetComponent<DeprecatedGraphicViewModel>();
		initialPosition = targetGraphic.transform.localPosition;
		
		model.GetFlagOrInitialize(GraphicViewState.MouseOvered).Where(b => b).Subscribe(_ => {
			targetGraphic.transform.DOKill(true);
			// Four yoyo loops are two round trips, and the delay runs once before the first, so
			// duration 0.1 with delay 0.2 takes 0.6 seconds.
			targetGraphic.transform.DOLocalMove(initialPosition + movement, duration).SetDelay(delay).SetLoops(4, LoopType.Yoyo).SetUpdate(true).OnComplete(() => {
				targetGraphic.transform.localPosition = initialPosition;

			});
		}).AddTo(this);
	}
}
