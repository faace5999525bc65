/*
 * Goal health with its previous value and a reactive dead flag. SetHealth copies the old value
 * into lastHealth before writing the new one, then updates isDead. SetInitialHealth resets both
 * values without touching isDead.
 */
using System;
using UniRx;
using UnityEngine;

public class GoalVO
{
    public IntReactiveProperty health { get; private set; } = new IntReactiveProperty(5);
    public BoolReactiveProperty isDead { get; private set; } = new BoolReactiveProperty(false);
    public int initialHealth = 5;
    int lastHealth = 0;

    public void SetInitialHealth(int value)
    {
        initialHealth = value;
        lastHealth = value;
        this.health.Value = value;
    }

    public int GetHealth()
    {
        return health.Value;
    }

    public int GetLastHealth()
    {
        return lastHealth;
    }

    public void SetHealth(int health)
    {
        lastHealth = this.health.Value;
        this.health.Value = health;
        UpdateIsDead();
    }

    public void GiveDamage(int extraDamage)
    {
        // Each hit costs 1 plus extraDamage, floored at 0: health 5 with extra damage 2 drops to
        // 2.
        SetHealth(Mathf.Max(0, health.Value - 1 - extraDamage));
    }

    public LevelRank GetRank()
    {
        // Health above 5 is capped, so a health of 7 maps to rank value 5.
        return (LevelRank)Enum.ToObject(typeof(LevelRank), Mathf.Min(health.Value, 5));
    }

    void UpdateIsDead()
    {
        isDead.Value = health.Value <= 0;
    }
}
