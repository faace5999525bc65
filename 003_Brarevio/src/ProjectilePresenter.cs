/*
 * Carries a projectile's type and its view, and its type is what ImmediateAttack copies into a
 * ProjectileVO.
 */
using UnityEngine;

public class ProjectilePresenter : MonoBehaviour
{
    [SerializeField]
    private ProjectileType type = default;
    [SerializeField]
    private bool isDestroyedOnCollides = false;
    public ProjectileView view;
    public bool isEmptyProjectile = false;

    public ProjectileType GetProjectileType()
    {
        return type;
    }
}
