using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the colliders touching this object's trigger, and raises collidersEvent whenever the list
/// changes. A collider destroyed while inside sends no exit, so it is dropped on the next frame.
/// </summary>
public class ColliderManager : MonoBehaviour
{
    public List<Collider> Colliders { get; } = new List<Collider>();

    public Action collidersEvent;

    private void OnTriggerEnter(Collider other)
    {
        if (Colliders.Contains(other)) return;
        Colliders.Add(other);
        collidersEvent?.Invoke();
    }

    private void Update()
    {
        if (Colliders.RemoveAll(c => c == null) == 0) return;
        collidersEvent?.Invoke();
    }

    private void OnTriggerExit(Collider other)
    {
        if (!Colliders.Remove(other)) return;
        collidersEvent?.Invoke();
    }
}
