/*
 * Each time the mouse-over flag turns true, the target graphic grows to 1.3 times its starting
 * scale and shrinks back over 0.25 seconds in unscaled time.
 */
using System;
using DG.Tweening;
using DalriVia.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(DeprecatedGraphicViewModel))]
public class OnMouseOveredScaleImageOC : MonoBehaviour {
	[SerializeField]
	private Graphic targetGraphic;


	private DeprecatedGraphicViewModel model;

	private Vector3 initialScale;


	private void Start() {
		model = GetComponent<DeprecatedGraphicViewModel>();
		initialScale = targetGraphic.transform.localScale;
		
		model.GetFlagOrInitialize(GraphicViewState.MouseOvered).Where(b => b).Subscribe(_ => {
			// Completing any running tween first snaps the graphic back to initialScale, so rapid
			// hovers never compound the scale.
			targetGraphic.transform.DOKill(true);
			targetGraphic.transform.DOScale(initialScale * 1.3f, 0.125f).SetLoops(2, LoopType.Yoyo).SetUpdate(true)
				.OnComplete(() => {
					targetGraphic.transform.localScale = initialScale;
				});
		}).AddTo(this);
		
		
	}
}
