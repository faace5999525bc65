/*
 * Throws the target off along a random ballistic arc while spinning it, for up to 1000 frames.
 * StopIfAnimating cancels the motion and snaps the target back to the base transform.
 */
using DG.Tweening;
using System;
using UniRx;
using UnityEngine;

public class LevelFailureAnimation : MonoBehaviour
{
	public Transform baseTransform;

	public Transform animationTarget;

	private IDisposable disposable;

	private bool isAnimating;

	private float gravity = 0.02f;

	public void Animate()
	{
		// Completing any running tweens on the target first keeps them from overwriting the
		// positions set below.
		animationTarget.DOKill(complete: true);
		isAnimating = true;
		float yVelocity = UnityEngine.Random.Range(0.2f, 0.5f);
		int angle = UnityEngine.Random.Range(0, 360);
		// (x, z) is a unit-length direction in the XZ plane, scaled by speed below.
		float x = Mathf.Sin(angle);
		float z = Mathf.Cos(angle);
		float speed = UnityEngine.Random.Range(0.05f, 0.3f);
		Vector3 xzVelocity = new Vector3(x, 0f, z) * speed;
		// Integer Random.Range excludes its maximum, so each spin is -9 to 8 degrees per frame.
		int xRotation = UnityEngine.Random.Range(-9, 9);
		int yRotation = UnityEngine.Random.Range(-9, 9);
		disposable = Observable.EveryUpdate().Take(1000).Subscribe(delegate(long f)
		{
			Vector3 position = animationTarget.position;
			// f counts frames from 0, so with yVelocity 0.3 the target rises on frames 0 to 14 and
			// falls afterwards; all steps are per frame, not per second.
			position.y += yVelocity - gravity * (float)f;
			position += xzVelocity;
			animationTarget.position = position;
			animationTarget.Rotate(new Vector3(xRotation, yRotation, 0f));
		}).AddTo(baseTransform);
	}

	public void StopIfAnimating()
	{
		if (isAnimating)
		{
			if (disposable != null)
			{
				disposable.Dispose();
				disposable = null;
			}
			// Restores the target to the base pose, undoing the throw.
			animationTarget.position = baseTransform.position;
			animationTarget.rotation = baseTransform.rotation;
			isAnimating = false;
		}
	}
}
