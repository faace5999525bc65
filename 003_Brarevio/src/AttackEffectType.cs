/// <summary>
/// Extra effect an attack carries: none, or slip damage.
/// </summary>
public enum AttackEffectType {
    None,
    SlipDamage,
}
