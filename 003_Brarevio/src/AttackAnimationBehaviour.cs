/*
 * Republishes entry into and exit from the animator state it is attached to as two UniRx streams,
 * so subscribers learn when that state starts and ends.
 */
using UnityEngine;
using UniRx;

public class AttackAnimationBehaviour : StateMachineBehaviour
{
  public Subject<string> enterSubject = new Subject<string>();
  public Subject<string> exitSubject = new Subject<string>();

  public override void OnStateEnter(Animator animator , AnimatorStateInfo stateInfo , int layerIndex)
  {
    // The payload is a fixed literal, so subscribers can rely only on when a notification arrives.
    enterSubject.OnNext("aaa");
  }

  public override void OnStateExit(Animator animator , AnimatorStateInfo stateInfo , int layerIndex)
  {
    exitSubject.OnNext("aaa");
  }
}
