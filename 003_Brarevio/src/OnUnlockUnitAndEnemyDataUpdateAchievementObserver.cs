/*
 * Keeps a Steam stats object's unlocked units and enemies in step with level ranks and reports
 * each unlock as a Steam achievement. When a level's rank first moves above NotYet, every unit and
 * enemy whose unlock level is at or below that level is added unless it is already present, so
 * nothing is added or reported twice. Each addition is then sent to Steam.
 */
using System;
using System.Linq;
using Steamworks;
using UniRx;
using UnityEngine;

internal class OnUnlockUnitAndEnemyDataUpdateAchievementObserver
{
    /// <summary>
    /// The subscriptions are made before the startup pass at the end, so unlocks granted there for
    /// the highest cleared level also reach Steam. A negative maximum is raised to 0, so entries
    /// with an unlock level of 0 or less are always granted.
    /// </summary>
    internal static void Observe(MySteamUserStatVO statVO)
    {
        // A replace is watched rather than an add, so clearing a level unlocks something only if
        // that level already has a rank entry.
        statVO.ranks.ObserveReplace()
            .Where(r =>
                r.NewValue > LevelRank.NotYet &&
                r.OldValue == LevelRank.NotYet)
            .Subscribe(r =>
            {
                (from kvp in statVO.UnitUnlockedLevels.ToList()
                    where kvp.Value <= r.Key
                    select kvp.Key).ToList()
                .Where(u => !statVO.UnlockedUnits.Contains(u))
                .ToList()
                .ForEach(u => statVO.UnlockedUnits.Add(u));

                (from kvp in statVO.EnemyUnlockedLevels.ToList()
                    where kvp.Value <= r.Key
                    select kvp.Key).ToList()
                .Where(e => !statVO.UnlockedEnemies.Contains(e))
                .ToList()
                .ForEach(e => statVO.UnlockedEnemies.Add(e));
            });

        #region 解除したらSteamのアチーブメントにポチる
        statVO.UnlockedUnits.ObserveAdd()
            .Subscribe(u =>
            {
                // The enum value's integer is appended to form the achievement name, and
                // StoreStats is called after each one.
                SteamUserStats.SetAchievement("achievement_unit" + (int)u.Value);
                SteamUserStats.StoreStats();
            });

        statVO.UnlockedEnemies.ObserveAdd()
            .Subscribe(u =>
            {
                SteamUserStats.SetAchievement("achievement_enemy" + (int)u.Value);
                SteamUserStats.StoreStats();
            });
        #endregion

        #region クリアしたらSteamのアチーブメントにポチる (最大のみ)

        (from kvp in statVO.UnitUnlockedLevels.ToList()
            where kvp.Value <= Mathf.Max(0, statVO.GetMaxClearedLevel())
            select kvp.Key).ToList()
        .Where(u => !statVO.UnlockedUnits.Contains(u))
        .ToList()
        .ForEach(u => statVO.UnlockedUnits.Add(u));

        (from kvp in statVO.EnemyUnlockedLevels.ToList()
            where kvp.Value <= Mathf.Max(0, statVO.GetMaxClearedLevel())
            select kvp.Key).ToList()
        .Where(e => !statVO.UnlockedEnemies.Contains(e))
        .ToList()
        .ForEach(e => statVO.UnlockedEnemies.Add(e));

        #endregion

    }
}
