// Replacement for LapinerTools' Steam Workshop/leaderboard UI (SteamLeaderboardsUI, the leaderboard panel), written for this project.
using System;
using System.Collections.Generic;
using LapinerTools.Common;
using LapinerTools.Steam.Data;
using UnityEngine;

namespace LapinerTools.Steam.UI
{
    /// <summary>
    /// The leaderboard panel. It shows the rows of its last download: Entries, in rank order, of
    /// the board LeaderboardName. The rows arrive on the frame after the download is asked for.
    /// </summary>
    public class SteamLeaderboardsUI : MonoBehaviour
    {
        /// <summary>How many rows DownloadScores fetches from the top of the board.</summary>
        private const int TopScoresCount = 10;

        private static SteamLeaderboardsUI instance;

        public static SteamLeaderboardsUI Instance => SceneSingleton.FindOrCreate(ref instance);

        /// <summary>The board the shown rows come from (null before the first download).</summary>
        public string LeaderboardName { get; private set; }

        /// <summary>The rows shown, best first.</summary>
        public List<LeaderboardsScoreEntry> Entries { get; } = new List<LeaderboardsScoreEntry>();

        private int downloadRequest;

        /// <summary>Uploads the user's score; the callback (may be null) runs on the next frame.</summary>
        public static void UploadScore(string p_leaderboardName, int p_score, Action<LeaderboardsUploadedScoreEventArgs> p_onUploadedScore)
        {
            SteamLeaderboardsMain.Instance.UploadScore(p_leaderboardName, p_score, p_onUploadedScore);
        }

        /// <summary>Shows the top rows of the board.</summary>
        public void DownloadScores(string p_leaderboardName)
        {
            int request = ++downloadRequest;
            SteamLeaderboardsMain.Instance.DownloadScores(p_leaderboardName, 1, TopScoresCount, args => Show(request, args));
        }

        /// <summary>Shows the user's row with up to p_range rows above and below it.</summary>
        public void DownloadScoresAroundUser(string p_leaderboardName, int p_range)
        {
            int request = ++downloadRequest;
            SteamLeaderboardsMain.Instance.DownloadScoresAroundUser(p_leaderboardName, p_range, args => Show(request, args));
        }

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        private void Show(int request, LeaderboardsDownloadedScoresEventArgs args)
        {
            // Only the latest download is shown, and not after the panel is gone.
            if (this == null || request != downloadRequest || args.IsError)
            {
                return;
            }
            LeaderboardName = args.LeaderboardName;
            Entries.Clear();
            Entries.AddRange(args.Scores);
            Debug.Log("SteamLeaderboardsUI: '" + LeaderboardName + "' shows " + Entries.Count + " rows"
                      + (Entries.Count == 0 ? "" : " (ranks " + Entries[0].GlobalRank + ".." + Entries[Entries.Count - 1].GlobalRank + ")"));
        }
    }
}
