/*
 * Plays the configured sound effect through the shared SoundManager when Play is called.
 */
using UnityEngine;

public class SEPlayerComponent : MonoBehaviour {
	[SerializeField]
	private SE se = SE.Enter;

	public void Play() {
		SingletonMonoBehaviour<SoundManager>.Instance.Play(se);
	}
}
