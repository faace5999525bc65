using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the colliders touching this object's trigger, and raises collidersEvent whenever the list
/// changes. A collider destroyed while inside stays in the list and reads as null.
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

    private void OnTriggerExit(Collider other)
    {
        if (!Colliders.Remove(other)) return;
        collidersEvent?.Invoke();
    }
}
