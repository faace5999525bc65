using Steamworks;
using UnityEngine;
using Xunit;

namespace Brarevio.Tests.Tools
{
    public class ResetSteamDataTests : Game
    {
        [Fact]
        public void ResetClearsStatsAndClearsAchievementsOnlyWhenAsked()
        {
            var tool = new GameObject("ResetSteamData").AddComponent<ResetSteamData>();
            // CheatRank sets level 2 to S, which is read back from the stat "rank2".
            Inspector.Press(tool, "CheatRank", 2, LevelRank.S);
            SteamUserStats.SetAchievement("achievement_unit0");
            SteamUserStats.StoreStats();
            SteamUserStats.RequestCurrentStats();
            SteamUserStats.GetStat("rank2", out var rank);
            Assert.Equal((int) LevelRank.S, rank);

            Inspector.Press(tool, "ResetSteamDataWithoutAchievements");
            SteamUserStats.RequestCurrentStats();
            SteamUserStats.GetStat("rank2", out rank);
            Assert.Equal(0, rank);
            // Resetting without achievements sets the stats to 0 and leaves the achievement
            // unlocked.
            Assert.True(SteamStandIn.IsAchievementUnlocked("achievement_unit0"));

            Inspector.Press(tool, "ResetSteamDataIncludingAchievements");
            SteamUserStats.RequestCurrentStats();
            Assert.False(SteamStandIn.IsAchievementUnlocked("achievement_unit0"));
        }
    }
}
