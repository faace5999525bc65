// Replacement for LapinerTools' Steam Workshop/leaderboard UI (the leaderboards' entries and event arguments), written for this project.
using System.Collections.Generic;
using LapinerTools.Common;
using Steamworks;

namespace LapinerTools.Steam.Data
{
    /// <summary>One downloaded leaderboard row.</summary>
    public class LeaderboardsScoreEntry
    {
        public string LeaderboardName { get; set; }
        public string UserName { get; set; }
        /// <summary>1-based: 1 is the best score.</summary>
        public int GlobalRank { get; set; }
        public int Score { get; set; }
        public bool IsCurrentUserScore { get; set; }
        public CSteamID SteamIDUser { get; set; }
    }

    /// <summary>The result of a score upload.</summary>
    public class LeaderboardsUploadedScoreEventArgs : ErrorEventArgs
    {
        public string LeaderboardName { get; set; }
        public int Score { get; set; }
        /// <summary>False when the board kept the user's better score.</summary>
        public bool IsScoreChanged { get; set; }
        public int GlobalRankNew { get; set; }
        /// <summary>0 when the user had no score on the board before.</summary>
        public int GlobalRankPrevious { get; set; }
    }

    /// <summary>The result of a score download.</summary>
    public class LeaderboardsDownloadedScoresEventArgs : ErrorEventArgs
    {
        public string LeaderboardName { get; set; }
        public List<LeaderboardsScoreEntry> Scores { get; set; } = new List<LeaderboardsScoreEntry>();
    }
}
