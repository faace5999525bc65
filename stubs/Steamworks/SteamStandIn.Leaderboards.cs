// Stand-in for Steamworks.NET (leaderboards, Valve's server side), written for this project: boards are kept in <BRAREVIO_DATA>/steam/leaderboards.json, sorted by descending score.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Steamworks
{
    /// <summary>One row of a downloaded leaderboard.</summary>
    public sealed class SteamStandInLeaderboardEntry
    {
        /// <summary>1-based position on the board (1 = highest score).</summary>
        public int GlobalRank { get; set; }
        public int Score { get; set; }
        public ulong SteamId { get; set; }
        public string Name { get; set; }
        public CSteamID SteamIDUser => new CSteamID(SteamId);
    }

    /// <summary>What an upload did.</summary>
    public sealed class SteamStandInUploadResult
    {
        public string Board { get; set; }
        /// <summary>The score that was sent.</summary>
        public int Score { get; set; }
        /// <summary>False when the board kept a better score it already had.</summary>
        public bool ScoreChanged { get; set; }
        /// <summary>The user's rank after the upload.</summary>
        public int GlobalRankNew { get; set; }
        /// <summary>The user's rank before the upload, 0 if they had no entry.</summary>
        public int GlobalRankPrevious { get; set; }
    }

    public static partial class SteamStandIn
    {
        internal sealed class StoredScore
        {
            public ulong SteamId { get; set; }
            public string Name { get; set; }
            public int Score { get; set; }
        }

        /// <summary>
        /// Uploads the user's score. The board is created if missing. Unless forceUpdate is set,
        /// an existing better-or-equal score is kept.
        /// </summary>
        public static SteamStandInUploadResult UploadLeaderboardScore(string board, int score, bool forceUpdate = false)
        {
            return SetScore(board, UserSteamId, UserName, score, forceUpdate);
        }

        /// <summary>Puts another player's score on a board (always replacing theirs), e.g. to fill a board in a test.</summary>
        public static SteamStandInUploadResult SetLeaderboardScore(string board, ulong steamId, string name, int score)
        {
            return SetScore(board, steamId, name, score, true);
        }

        /// <summary>The entries ranked rankStart..rankEnd (1-based, inclusive).</summary>
        public static List<SteamStandInLeaderboardEntry> DownloadLeaderboardGlobal(string board, int rankStart, int rankEnd)
        {
            var ranked = Ranked(board);
            int first = Math.Max(1, rankStart);
            int last = Math.Min(ranked.Count, rankEnd);
            return ranked.Where(e => e.GlobalRank >= first && e.GlobalRank <= last).ToList();
        }

        /// <summary>
        /// The user's entry with up to `before` entries ranked above it and `after` below it.
        /// Empty when the user has no entry on the board.
        /// </summary>
        public static List<SteamStandInLeaderboardEntry> DownloadLeaderboardAroundUser(string board, int before, int after)
        {
            var ranked = Ranked(board);
            var mine = ranked.FirstOrDefault(e => e.SteamId == UserSteamId);
            if (mine == null)
            {
                return new List<SteamStandInLeaderboardEntry>();
            }
            int first = mine.GlobalRank - Math.Max(0, before);
            int last = mine.GlobalRank + Math.Max(0, after);
            return ranked.Where(e => e.GlobalRank >= first && e.GlobalRank <= last).ToList();
        }

        /// <summary>The whole board, ranked.</summary>
        public static List<SteamStandInLeaderboardEntry> DownloadLeaderboard(string board)
        {
            return Ranked(board);
        }

        public static int GetLeaderboardEntryCount(string board)
        {
            return Ranked(board).Count;
        }

        /// <summary>The user's rank on the board, 0 if they have no entry.</summary>
        public static int GetUserLeaderboardRank(string board)
        {
            var mine = Ranked(board).FirstOrDefault(e => e.SteamId == UserSteamId);
            return mine == null ? 0 : mine.GlobalRank;
        }

        // ---- internals ----

        private static SteamStandInUploadResult SetScore(string board, ulong steamId, string name, int score, bool force)
        {
            if (string.IsNullOrEmpty(board))
            {
                throw new ArgumentException("A leaderboard needs a name.", nameof(board));
            }
            lock (SteamStandInStore.Lock)
            {
                var boards = LoadBoards();
                List<StoredScore> list;
                if (!boards.TryGetValue(board, out list) || list == null)
                {
                    list = new List<StoredScore>();
                    boards[board] = list;
                }
                Sort(list);
                int previousIndex = list.FindIndex(s => s.SteamId == steamId);
                var result = new SteamStandInUploadResult
                {
                    Board = board,
                    Score = score,
                    GlobalRankPrevious = previousIndex + 1,
                };
                if (previousIndex >= 0 && !force && list[previousIndex].Score >= score)
                {
                    result.ScoreChanged = false;
                    result.GlobalRankNew = previousIndex + 1;
                    return result;
                }
                if (previousIndex >= 0)
                {
                    list.RemoveAt(previousIndex);
                }
                // Appended last, so among equal scores the earlier one keeps the higher rank.
                list.Add(new StoredScore { SteamId = steamId, Name = name ?? "", Score = score });
                Sort(list);
                SteamStandInStore.WriteJson(SteamStandInStore.LeaderboardsFile, boards);
                result.ScoreChanged = true;
                result.GlobalRankNew = list.FindIndex(s => s.SteamId == steamId) + 1;
                return result;
            }
        }

        private static List<SteamStandInLeaderboardEntry> Ranked(string board)
        {
            lock (SteamStandInStore.Lock)
            {
                var boards = LoadBoards();
                List<StoredScore> list;
                if (board == null || !boards.TryGetValue(board, out list) || list == null)
                {
                    return new List<SteamStandInLeaderboardEntry>();
                }
                Sort(list);
                var entries = new List<SteamStandInLeaderboardEntry>(list.Count);
                for (int i = 0; i < list.Count; i++)
                {
                    entries.Add(new SteamStandInLeaderboardEntry
                    {
                        GlobalRank = i + 1,
                        Score = list[i].Score,
                        SteamId = list[i].SteamId,
                        Name = list[i].Name,
                    });
                }
                return entries;
            }
        }

        /// <summary>Descending score; stable, so equal scores keep their stored order.</summary>
        private static void Sort(List<StoredScore> list)
        {
            var sorted = list.OrderByDescending(s => s.Score).ToList();
            list.Clear();
            list.AddRange(sorted);
        }

        private static Dictionary<string, List<StoredScore>> LoadBoards()
        {
            return SteamStandInStore.ReadJson<Dictionary<string, List<StoredScore>>>(SteamStandInStore.LeaderboardsFile)
                   ?? new Dictionary<string, List<StoredScore>>();
        }
    }
}
