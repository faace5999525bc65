using UniRx;
using UnityEngine;

/// <summary>
/// 攻撃力の1以上の数の効果
/// 例えばToxic(■ダメージ 20秒後)
/// 呪い 完全回復を阻害
/// とか
/// </summary>
public abstract class AttackEffectVO
{
    /// <summary>
    /// Called on each physics frame by the owner.
    /// </summary>
    public abstract void Attach(EnemyBehaviourModel enemyBehaviourModel);
    public abstract void UpdateOnPhysicsFrame();
    public abstract AttackEffectType GetAttackEffectType();
}
