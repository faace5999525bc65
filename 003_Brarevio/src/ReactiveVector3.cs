/*
 * Wraps a Vector3 and invokes a replaceable callback when SetVector changes the value. The
 * constructor stores its value without notifying.
 */
using UnityEngine;


/**
 * フィールドに値を保存する際に使う
 * Reactive Vector3
 **/
public class ReactiveVector3{
	private Vector3 vector = Vector3.zero;
	public delegate void OnReactiveVector3ValueChanged();
	public OnReactiveVector3ValueChanged onReactiveVector3ValueChanged = (() => {return;});

	public ReactiveVector3(Vector3 vector){
		this.vector = vector;
	}

	public void SetVector(Vector3 vector){
		// Unity's Vector3 inequality is approximate, so very small changes neither store the new
		// value nor fire the callback.
		if ( this.vector != vector ){
			this.vector = vector;
			onReactiveVector3ValueChanged();
		}
	}
	public Vector3 GetVector(){
		return vector;
	}
}
