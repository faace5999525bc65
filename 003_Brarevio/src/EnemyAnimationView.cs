/*
 * Plays the Animator state whose name is the given enum value's ToString text.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyAnimationView : MonoBehaviour
{
    [SerializeField] List<EnemyAnimationState> states;
    [SerializeField] Animator animator;

    public void Play(EnemyAnimationState state)
    {
        animator.Play(state.ToString());
    }
}
