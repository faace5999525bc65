/*
 * Rebuilds the rank table from Steam stats named rank0 up to the max challenge level, inclusive.
 */
using Steamworks;

internal class SetRanksFromSteamStatsUseCase
{
    internal static void Execute(MySteamUserStatVO statsVO, GameDataManager gameDataManager)
    {
        statsVO.ranks.Clear();
        var rank = 0;
        for (var i = 0; i <= gameDataManager.MaxChallengeLevel; i++)
        {
            // A level whose stat can't be read gets no entry.
            if (SteamUserStats.GetStat("rank" + i, out rank))
            {
                var rankEnum = (LevelRank)System.Enum.ToObject(typeof(LevelRank), rank);

                statsVO.ranks.Add(i, rankEnum);
            }
        }
    }
}
