/// <summary>
/// Projectile motions: straight, homing, or staying in place.
/// </summary>
public enum ProjectileType {
    Straight, Homing, Stay
}
