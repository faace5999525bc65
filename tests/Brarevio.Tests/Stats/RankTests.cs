using Steamworks;
using UnityEngine;
using Xunit;

namespace Brarevio.Tests.Stats
{
    public class RankTests : Game
    {
        [Fact]
        public void AWorseRankNeverOverwritesABetterOne()
        {
            StartGame();
            var common = Object.FindObjectOfType<CommonController>();

            // A is stored first and C second. The later, worse C must not replace A, either in
            // memory or in the stat "rank0".
            common.OverwriteCurrentRankSafely(0, LevelRank.A);
            common.OverwriteCurrentRankSafely(0, LevelRank.C);

            Assert.Equal(LevelRank.A, common.GetChallengeRank(0));
            SteamUserStats.RequestCurrentStats();
            // The stats are requested first so that the stored value is what gets read.
            SteamUserStats.GetStat("rank0", out var stored);
            Assert.Equal((int) LevelRank.A, stored);
        }

        [Fact]
        public void RanksSavedInOneRunAreReadBackAtTheNextStartUp()
        {
            StartGame();
            Object.FindObjectOfType<CommonController>().OverwriteCurrentRankSafely(1, LevelRank.B);

            EngineLoop.Reset();
            // Clearing the in-memory Steam state makes the rank come back only from what was
            // stored.
            SteamStandIn.ResetInMemoryState();
            StartGame();

            Assert.Equal(LevelRank.B, Object.FindObjectOfType<CommonController>().GetChallengeRank(1));
        }

        [Fact]
        public void TheFirstClearOfALevelThatBringsANewUnitUnlocksItsAchievement()
        {
            StartGame();
            Assert.False(SteamStandIn.IsAchievementUnlocked("achievement_unit" + (int) UnitType.BlueZunko));

            // Any rank on level 1 counts as a first clear. C is enough to unlock the achievement
            // "achievement_unit" plus BlueZunko's int value.
            Object.FindObjectOfType<CommonController>().OverwriteCurrentRankSafely(1, LevelRank.C);

            SteamUserStats.RequestCurrentStats();
            Assert.True(SteamStandIn.IsAchievementUnlocked("achievement_unit" + (int) UnitType.BlueZunko));
        }
    }
}
