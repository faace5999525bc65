/*
 * Each time the mouse-over flag turns true, the target graphic's height stretches to 1.3 times its
 * starting Y and returns over 0.125 seconds each way. The whole starting scale is then restored.
 */
using System;
using DG.Tweening;
using DalriVia.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(DeprecatedGraphicViewModel))]
public class OnMouseOveredScaleYImageOC : MonoBehaviour {
	[SerializeField]
	private Graphic targetGraphic;
	
	
	private DeprecatedGraphicViewModel model;
	
	private Vector3 initialScale;


	private void Start() {
		
		model = GetComponent<DeprecatedGraphicViewModel>();
		initialScale = targetGraphic.transform.localScale;
		
		
		model.GetFlagOrInitialize(GraphicViewState.MouseOvered).Where(b => b).Subscribe(_ => {
			// Two yoyo loops make one out-and-back, 0.25 seconds in all.
			targetGraphic.transform.DOScaleY(initialScale.y * 1.3f, 0.125f).SetLoops(2, LoopType.Yoyo).OnComplete(() => {
				targetGraphic.transform.localScale = initialScale;
			});
		}).AddTo(this);
		
	}
}
