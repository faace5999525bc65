/*
 * Strategy for animating a transform. Each subclass forwards to MyTweener with one fixed
 * TweenType, so a view can hold an animation object and play it on any transform.
 */
using UnityEngine;

public abstract class TransformAnimation{
	public abstract void Play(Transform transform);
}

public class TransformAnimationMenuIn : TransformAnimation{
	public override void Play(Transform transform){
		MyTweener.Tween(transform, TweenType.SwitchMenuIn);
	}
}
public class TransformAnimationScale : TransformAnimation{
	public override void Play(Transform transform){
		MyTweener.Tween(transform, TweenType.FocusZoom);
	}
}
