using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

/// <summary>
/// Moves an enemy along its checkpoints: it faces the larger horizontal difference to the next
/// checkpoint, moves by the velocity of its move state, and reports the goal after the last
/// checkpoint. Move effects from attacks (MoveEffectModel) override the vertical velocity for a while.
/// </summary>
public class EnemyMoveModel
{
    public delegate bool HasReachedCheckpoint(Vector3 position);

    private static readonly Vector3 forwardAngle = new Vector3(0, 0, 0);
    private static readonly Vector3 rightAngle = new Vector3(0, 90, 0);
    private static readonly Vector3 backAngle = new Vector3(0, 180, 0);
    private static readonly Vector3 leftAngle = new Vector3(0, 270, 0);

    public ReactiveProperty<MoveState> State { get; } = new ReactiveProperty<MoveState>(MoveState.Flying);
    public ReactiveProperty<bool> hasReachedGoal = new ReactiveProperty<bool>();
    public ReactiveProperty<Vector3> currentAngle = new ReactiveProperty<Vector3>();

    private readonly MoveEffectModel moveEffect = new MoveEffectModel();
    private List<Vector3> checkpoints;
    private int checkpointIndex;
    private HasReachedCheckpoint hasReachedCheckpoint = _ => false;

    private Vector2 groundingVelocity;
    private Vector2 flyingVelocity;
    private Vector2 climbingVelocity;
    private bool hasVelocity;

    public void Initialize(List<Vector3> checkpoints)
    {
        this.checkpoints = checkpoints;
        checkpointIndex = 0;
    }

    /// <summary>
    /// Aims at the destination. With forceUpdate the route starts again from the first checkpoint.
    /// Each reach test is one-sided along the travel axis, so overshooting still counts.
    /// </summary>
    public void UpdateDestination(bool forceUpdate, Vector3 currentPosition, Vector3 destination)
    {
        if (forceUpdate)
        {
            checkpointIndex = 0;
        }

        var diffX = destination.x - currentPosition.x;
        var diffZ = destination.z - currentPosition.z;
        if (Mathf.Abs(diffZ) < Mathf.Abs(diffX))
        {
            currentAngle.Value = 0 < diffX ? rightAngle : leftAngle;
            hasReachedCheckpoint = 0 < diffX
                ? (HasReachedCheckpoint) (p => destination.x <= p.x)
                : p => p.x <= destination.x;
        }
        else
        {
            currentAngle.Value = 0 < diffZ ? forwardAngle : backAngle;
            hasReachedCheckpoint = 0 < diffZ
                ? (HasReachedCheckpoint) (p => destination.z <= p.z)
                : p => p.z <= destination.z;
        }
    }

    /// <summary>
    /// A climbing contact wins over a ground contact; with neither the enemy is flying.
    /// </summary>
    public void UpdateMoveState(List<Collider> groundingColliders, List<Collider> climbingColliders)
    {
        if (climbingColliders.Any(c => c != null))
        {
            State.Value = MoveState.Climbing;
        }
        else if (groundingColliders.Any(c => c != null))
        {
            State.Value = MoveState.Grounding;
        }
        else
        {
            State.Value = MoveState.Flying;
        }
    }

    public void OnMoveStateChanged(EnemyView view)
    {
        if (!hasVelocity)
        {
            UpdateVelocity(view.groundingVector, view.flyingVector, view.climbingVector);
        }
        view.OnMoveStateChanged(State.Value);
        moveEffect.OnMoveStateChanged(State.Value);
    }

    /// <summary>
    /// Runs on physics frames: counts down the move effect and moves on to the next checkpoint, or
    /// reports the goal after the last one.
    /// </summary>
    public void UpdateCheckpoints(Transform transform)
    {
        moveEffect.UpdateLifetime();
        if (hasReachedGoal.Value || !hasReachedCheckpoint(transform.position))
        {
            return;
        }

        if (checkpoints.Count - 1 <= checkpointIndex)
        {
            hasReachedGoal.Value = true;
            return;
        }

        checkpointIndex++;
        UpdateDestination(false, transform.position, checkpoints[checkpointIndex]);
    }

    /// <summary>
    /// Moves by the state's velocity, forward along the facing and up along y, per frame at time
    /// scale 1.
    /// </summary>
    public void UpdatePosition(Transform transform)
    {
        var velocity = GetStateVelocity();
        var step = new Vector3(0, velocity.y, 0) + transform.forward * velocity.x;
        switch (moveEffect.moveEffectType.Value)
        {
            case MoveEffectType.Stay:
                step = moveEffect.UpdateVelocityStay(step);
                break;
            case MoveEffectType.Up:
                step = moveEffect.UpdateVelocityUp(step);
                break;
            case MoveEffectType.Down:
                step = moveEffect.UpdateVelocityDown(step);
                break;
        }
        transform.position += step * Time.timeScale;
    }

    public void OnAttacked(UEUnitVO unitVO)
    {
        var before = moveEffect.moveEffectType.Value;
        moveEffect.OverwriteMoveEffect(unitVO.moveEffectType, State.Value);
        if (moveEffect.moveEffectType.Value != before)
        {
            moveEffect.SetLifetime();
        }
    }

    public void UpdateVelocity(Vector2 groundingVector, Vector2 flyingVector, Vector2 climbingVector)
    {
        groundingVelocity = groundingVector;
        flyingVelocity = flyingVector;
        climbingVelocity = climbingVector;
        hasVelocity = true;
    }

    private Vector2 GetStateVelocity()
    {
        switch (State.Value)
        {
            case MoveState.Grounding: return groundingVelocity;
            case MoveState.Climbing: return climbingVelocity;
            case MoveState.Flying: return flyingVelocity;
            default: return Vector2.zero;
        }
    }
}
