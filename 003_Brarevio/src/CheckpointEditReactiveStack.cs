/*
 * Reactive collection of checkpoints; its positions are read out as a list, and the first one
 * serves as the start point.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

public class CheckpointEditReactiveStack : AbstractReactiveStack<CheckpointVO>
{
    ReactiveCollection<CheckpointVO> reactiveStack = new ReactiveCollection<CheckpointVO>();

    public override ReactiveCollection<CheckpointVO> GetReactiveCollection()
    {
        return reactiveStack;
    }

    public Vector3 GetStartPoint()
    {
        // Returns Vector3.zero when there are no checkpoints.
        return reactiveStack.Select(c => c.position).ToList().DefaultIfEmpty(Vector3.zero).First();
    }

    public List<Vector3> GetCheckpoints()
    {
        return reactiveStack.Select(c => c.position).ToList();
    }
}
