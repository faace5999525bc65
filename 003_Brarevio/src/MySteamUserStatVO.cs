/*
 * Holds a player's rank for each level in a reactive dictionary keyed by level number. It also
 * exposes unlock tables and reactive lists of unlocked units and enemies, which this class never
 * fills itself.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;


public class MySteamUserStatVO
{
    public ReactiveDictionary<int, LevelRank> ranks = new ReactiveDictionary<int, LevelRank>();
    public Dictionary<UnitType, int> UnitUnlockedLevels { get; private set; } = new Dictionary<UnitType, int>();
    public Dictionary<EnemyType, int> EnemyUnlockedLevels { get; private set; } = new Dictionary<EnemyType, int>();
    public ReactiveCollection<UnitType> UnlockedUnits { get; private set; } = new ReactiveCollection<UnitType>();
    public ReactiveCollection<EnemyType> UnlockedEnemies { get; private set; } = new ReactiveCollection<EnemyType>();

    public void SetRank(int index, LevelRank rank)
    {
        ranks[index] = rank;
    }

    /// <summary>
    /// Returns the highest level key whose rank is above NotYet, or -1 when none is cleared.
    /// </summary>
    public int GetMaxClearedLevel()
    {
        // A rank counts as cleared when it comes after NotYet in the enum. For example, with keys
        // 1 and 2 cleared and key 3 at NotYet, the descending list is [2, 1], so 2 is returned.
        List<KeyValuePair<int, LevelRank>> clearedRanks = ranks
            .Where(kvp => LevelRank.NotYet < kvp.Value)
            .OrderByDescending(kvp => kvp.Key)
            .ToList();

        if (clearedRanks.Count == 0) return -1;

        return Mathf.Min(clearedRanks.FirstOrDefault().Key);
    }

    public LevelRank GetChallengeRank(int level)
    {
        // A level with no entry reads as NotYet.
        return ranks.ContainsKey(level) ? ranks[level] : LevelRank.NotYet;
    }
}
