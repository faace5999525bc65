/*
 * Exposes collider managers for ground and climb contact to the controller.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class DummyEnemyView : MonoBehaviour
{
    public ColliderManager groundColliderManager;
    public ColliderManager climbColliderManager;
}
