/*
 * Stores tooltip text and a tooltip animation type, each set through public setters. Subclasses
 * read tooltipText when they show a tooltip.
 */
using UnityEngine;



public class AbstractTooltipView : MonoBehaviour, IView {

	[SerializeField]
	TooltipAnimationType animationType = TooltipAnimationType.Cursor;
	public string tooltipText;
	static readonly string EMPTY_TEXT = "";

	public void SetText(){
		this.GetCommonController<CommonController>();
	}

	public void SetEmptyText(){
		this.GetCommonController<CommonController>();
	}

	public void SetTooltipText( string str ){
		tooltipText = str;
	}

	public void SetAnimationType( TooltipAnimationType animationType ){
		this.animationType = animationType;
	}

}
