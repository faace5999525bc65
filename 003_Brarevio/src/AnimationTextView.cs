/*
 * Extends AnimationUIView to drive a list of UI Text components. SetText writes one string into
 * every Text. SetOnTextChangedAnimation hooks each Text so that any change replays an animation on
 * this view.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using UniRx;


public class AnimationTextView : AnimationUIView {

	public List<Text> texts = new List<Text> ();

	public void SetText( string str ){
		texts.ForEach (t => t.text = str);
	}

	/// <summary>
	/// Each call adds one more subscription per Text, so calling it twice plays the animation twice
	/// for each change.
	/// </summary>
	public void SetOnTextChangedAnimation(TransformAnimation transformAnimation, DelegateCondition condition = null){
		texts.ForEach (
			t =>{
				OnTextChangedAsObservable( t, transformAnimation, condition);
			}
		);
	}

	private void OnTextChangedAsObservable(Text text, TransformAnimation transformAnimation,
		DelegateCondition condition = null){
		// ObserveEveryValueChanged polls the text every frame. The animation plays on this view's
		// transform, not the Text's.
		text.ObserveEveryValueChanged (t => t.text).Where
			(_ => condition == null || condition ()).Subscribe (
				_ => {
					transformAnimation.Play (this.transform); 
				}).AddTo (this);
	}
}
