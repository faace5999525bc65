/*
 * Tracks enemy health and armor. Each attack subtracts armor-reduced damage, floored at 50, and
 * returns the remaining health.
 */
using UnityEngine;
using UniRx;

public class EnemyBehaviourModel
{
	public ReactiveProperty<int> health = new ReactiveProperty<int>();
	public int armor;
	public bool isOnFire;
	int leastDamage = 50;

    public SlipDamageEffectVO SlipDamageEffect { get; set; }

    public void Initialize(int healthValue, int armor)
	{
		this.health.Value = healthValue;
		this.armor = armor;
	}

	public int OnAttacked(UEUnitVO unitVO)
    {
		this.health.Value -= this.CalculateDamage(unitVO.attackDamage);

		switch (unitVO.attackEffectType)
		{
			case AttackEffectType.None: break;
			case AttackEffectType.SlipDamage:
				var vo = new SlipDamageEffectVO();
				// A slip-damage attack creates a new effect and attaches it to this model.
				vo.Attach(this);
				break;
		}

		return this.health.Value;
	}

	int CalculateDamage(int damage)
	{
		// Damage 120 against armor 30 deals 90; damage 60 against armor 30 gives 30, which is
		// raised to the floor of 50.
		return Mathf.Max(damage - this.armor, this.leastDamage);
	}

}
