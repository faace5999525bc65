/*
 * Connects an enemy's movement model, behaviour model and view, and publishes isDead and
 * hasReachedGoal for outside code to watch. Initialize must run before any other method, because
 * it creates both models. It sends health changes to the health bar, the death effects and jump
 * cancelling, passes trigger-collider changes to the move model, and forwards goal, angle and
 * state changes. Outside code drives UpdatePhysicsFrame and UpdateEveryFrame. OnAttacked applies
 * one hit to the view, behaviour and movement, and marks the attacking unit as Kill once health is
 * zero or below.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UniRx.Async;
using UnityEngine;

public class EnemyPresenter : MonoBehaviour
{
  public ReactiveProperty<bool> isDead = new ReactiveProperty<bool>();
  public ReactiveProperty<bool> hasReachedGoal = new ReactiveProperty<bool>();

  private EnemyMoveModel enemyMove;
  private EnemyBehaviourModel enemyBehaviour;

  [SerializeField]
  private EnemyView enemyView;
  [SerializeField]
  private int armor = 0;
  public int extraGoalDamage = 1;

  public void Initialize(int health, List<Vector3> checkpoints)
  {
    enemyMove = new EnemyMoveModel();
    enemyMove.Initialize(checkpoints);
    // checkpoints must hold at least one entry, or checkpoints[0] throws.
    enemyMove.UpdateDestination(true, enemyView.transform.position, checkpoints[0]);
    // Sets the first state from whatever colliders the triggers already hold, because the
    // collidersEvent handlers are only attached further down.
    enemyMove.UpdateMoveState(enemyView.groundingTrigger.Colliders, enemyView.climbingTrigger.Colliders);
    enemyBehaviour = new EnemyBehaviourModel();
    enemyBehaviour.Initialize(health, armor);
    // isOnFire keeps one fire particle per burn. The inner subscription destroys it once
    // SlipDamageEffect returns to null, and then ends. Both subscriptions end with enemyView.
    enemyBehaviour.ObserveEveryValueChanged(b => b.SlipDamageEffect)
      .Where(e => e != null && !enemyBehaviour.isOnFire)
      .Subscribe(e =>
      {
        enemyBehaviour.isOnFire = true;
        var effect = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<ParticleSystem>(MyPrefabType.SlipDamageEffect);
        effect.transform.SetParent(enemyView.transform);
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localEulerAngles = Vector3.zero;
        enemyBehaviour.ObserveEveryValueChanged(b => b.SlipDamageEffect)
          .Where(e2 => e2 == null)
          .Where(e2 => effect != null)
          .First()
          .Subscribe(e2 =>
          {
            enemyBehaviour.isOnFire = false;
            Destroy(effect.gameObject);
          }).AddTo(enemyView);
      }).AddTo(enemyView);
    enemyView.Initialize(health, enemyMove);
    enemyBehaviour.health.Subscribe(i =>
        {
          enemyView.UpdateHealthBarValue(i);
        }).AddTo(this);
    // Fires for every emitted health value at or below zero, not only the first one.
    enemyBehaviour.health.Where(i => i <= 0)
      .Subscribe(i =>
      {
        enemyView.PlayDeadParticle();
        enemyView.PlayDeadAnimation();
        isDead.Value = true;
      }).AddTo(this);
    // Every health emission cancels the view's jump, so taking damage interrupts a jump.
    enemyBehaviour.health.Subscribe(_ =>
    {
      enemyView.CancelJump();
    }).AddTo(this);

    // Either trigger recomputes the state from the collider sets of both triggers, so grounding
    // and climbing are always judged together.
    enemyView.groundingTrigger.collidersEvent = () =>
    {
      enemyMove.UpdateMoveState(enemyView.groundingTrigger.Colliders, enemyView.climbingTrigger.Colliders);
    };
    enemyView.climbingTrigger.collidersEvent = () =>
    {
      enemyMove.UpdateMoveState(enemyView.groundingTrigger.Colliders, enemyView.climbingTrigger.Colliders);
    };

    // These subscriptions end when this GameObject is destroyed; hasReachedGoal is only ever set
    // to true here.
    enemyMove.hasReachedGoal.Where(b => b).TakeUntilDestroy(gameObject).Subscribe(b =>
    {
      hasReachedGoal.Value = true;
    });
    enemyMove.currentAngle.TakeUntilDestroy(gameObject).Subscribe(a =>
    {
      enemyView.UpdateAngles(a);
    });
    enemyMove.State.TakeUntilDestroy(gameObject).Subscribe(s =>
    {
      enemyMove.OnMoveStateChanged(enemyView);
    });
  }

  public void UpdatePhysicsFrame()
  {
    enemyMove.UpdateCheckpoints(enemyView.transform);
    // Slip damage ticks only while the behaviour model holds an effect.
    enemyBehaviour.SlipDamageEffect?.UpdateOnPhysicsFrame();
    enemyView.UpdateJump(enemyMove.State.Value);
  }

  public void UpdateEveryFrame()
  {
    enemyMove.UpdatePosition(enemyView.transform);
    enemyView.UpdateHealthBarPositions();
  }

  public void OnAttacked(UEUnitVO unitVO)
  {
    enemyView.OnAttacked();
    var health = enemyBehaviour.OnAttacked(unitVO);
    enemyMove.OnAttacked(unitVO);
    // Uses the health returned by the behaviour model after this hit.
    if (health <= 0)
    {
      // Force-notify makes subscribers see Kill even if the unit's state already held that value.
      unitVO.notifiedState.SetValueAndForceNotify(UEUnitState.Kill);
    }
  }

  public MoveState GetMoveState()
  {
    return enemyMove.State.Value;
  }

  public GameObject GetBody()
  {
    return enemyView.Body;
  }
}
