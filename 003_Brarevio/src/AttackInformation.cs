/*
 * Carries an attack's source unit, damage amount, movement effect and damage effect.
 */
using UnityEngine;

public class AttackInformation : MonoBehaviour
{
    public Unit attacker;
    public int damage;

    /// <summary>
    /// ノックバック床殴りなど
    /// </summary>
    public MoveEffectType moveEffectType;

    public AttackEffectType damageEffectType;
}
