/*
 * Two-click confirm button: the first confirm click tints colorChangeImage with the confirm color,
 * the flag clearing restores the original color, and the second confirm click runs del.
 */
using System;
using DalriVia.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(DeprecatedGraphicViewModel))]
public class OnMouseConfirmClickedDelegateOC : MonoBehaviour {

	/// <summary>
	/// Defaults to an empty delegate so Invoke works before anyone assigns one.
	/// </summary>
	public CommonDelegate del = () => { };
    public Graphic colorChangeImage;

	private DeprecatedGraphicViewModel model;
    private UnityEngine.Color initialColor;

    // Use this for initialization
    void Start () {
       // Read in Start, before the subscriptions, so the restore uses the color set on the image
       // in the scene.
       initialColor = colorChangeImage.color;
       model = GetComponent<DeprecatedGraphicViewModel>();
       
       model.GetFlagOrInitialize(GraphicViewState.MouseFirstConfirmClicked)
           .Where(b => b)
           .Subscribe(_ =>
		   {
               colorChangeImage.color = SingletonMonoBehaviour<MyUtility>.Instance.GetButtonConfirmColor();
           })
           .AddTo(this);
       
	   model.GetFlagOrInitialize(GraphicViewState.MouseFirstConfirmClicked)
		   .Where(b => !b)
		   .Subscribe(_ =>
		   {
			   colorChangeImage.color = initialColor;
		   })
		   .AddTo(this);
       model.GetFlagOrInitialize(GraphicViewState.MouseSecondConfirmClicked)
           .Where(b => b)
           .Subscribe(_ =>
           {
			   del.Invoke();
           })
           .AddTo(this);

	}
}
