/*
 * Adds an Odin inspector button that plays the assigned animator's Attack state.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public class UnitAnimationManipulator : MonoBehaviour
{
	[SerializeField]
	private Animator animator;

	[Button]
	private void AssemblyUnit()
	{
		animator.Play("Attack");
	}
}
