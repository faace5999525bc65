/*
 * Damage-over-time effect: once attached to an enemy, it takes health each physics frame for 90
 * frames and then detaches itself.
 */
using UnityEngine;
using MelroBex.Model;

public class SlipDamageEffectVO : AttackEffectVO
{
    private EnemyBehaviourModel enemyBehaviourModel;
    private int count = 90;
    private int damage = 10;

    public override void Attach(EnemyBehaviourModel enemyBehaviourModel)
    {
        this.enemyBehaviourModel = enemyBehaviourModel;
        this.enemyBehaviourModel.SlipDamageEffect = this;
    }

    public override void UpdateOnPhysicsFrame()
    {
        if(0 < count)
        {
            count --;
            // Armor cuts each tick to damage / 10 by integer division, so 10 becomes 1 and 90
            // armored frames deal 90 instead of 900.
            int slipDamage = 0 < enemyBehaviourModel.armor ? damage / 10 : damage;
            enemyBehaviourModel.health.Value -= slipDamage;
        }else{
            enemyBehaviourModel.SlipDamageEffect = null;
        }
    }

    public override AttackEffectType GetAttackEffectType()
    {
        return AttackEffectType.SlipDamage;
    }
}
