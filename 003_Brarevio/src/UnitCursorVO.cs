/*
 * Reactive cursor position starting at the origin, plus an activity flag starting false.
 */
using UniRx;
using UnityEngine;

public class UnitCursorVO
{
    public ReactiveVector3 position = new ReactiveVector3(Vector3.zero);
    public BoolReactiveProperty isActive = new BoolReactiveProperty(false);
}
