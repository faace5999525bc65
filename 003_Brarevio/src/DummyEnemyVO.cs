/*
 * Holds per-enemy route and movement state shared by the use cases. The controller's collider
 * callbacks write the reactive flags, and isRemoved triggers destruction.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;

public class DummyEnemyVO
{
    public MoveState moveState = MoveState.Flying;
    public Vector3 direction;
    public Vector3 eulerAngles;
    public List<Vector3> checkpoints;
    public Vector3 destination;
    public int checkpointIndex;
    public ReactiveProperty<bool> isGroundReactiveProperty = new ReactiveProperty<bool>();
    public ReactiveProperty<bool> isClimbReactiveProperty = new ReactiveProperty<bool>();
    public ReactiveProperty<bool> isRemoved = new ReactiveProperty<bool>();
    /// <summary>
    /// Until the first checkpoint update replaces it, this delegate never reports arrival.
    /// </summary>
    public EnemyMoveModel.HasReachedCheckpoint hasReachedCheckpointDelegate = delegate (Vector3 _)
    {
        return false;
    };
}
