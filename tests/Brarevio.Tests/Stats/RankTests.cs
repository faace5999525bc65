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

            common.OverwriteCurrentRankSafely(0, LevelRank.A);
            common.OverwriteCurrentRankSafely(0, LevelRank.C);

            Assert.Equal(LevelRank.A, common.GetChallengeRank(0));
            SteamUserStats.RequestCurrentStats();
            SteamUserStats.GetStat("rank0", out var stored);
            Assert.Equal((int) LevelRank.A, stored);
        }
    }
}
