// Replacement for LapinerTools' Steam Workshop/leaderboard UI (SteamLeaderboardsUI, the leaderboard panel), written for this project.
using System;
using LapinerTools.Common;
using LapinerTools.Steam.Data;
using UnityEngine;
using UnityEngine.UI;

namespace LapinerTools.Steam.UI
{
    /// <summary>
    /// The leaderboard panel. It shows the rows of its last download as Text children, in rank
    /// order: "#rank name score", the user's own row marked. The rows arrive on the frame after
    /// the download is asked for.
    /// </summary>
    public class SteamLeaderboardsUI : MonoBehaviour
    {
        /// <summary>How many rows DownloadScores fetches from the top of the board.</summary>
        private const int TopScoresCount = 10;

        private static SteamLeaderboardsUI instance;

        public static SteamLeaderboardsUI Instance => SceneSingleton.FindOrCreate(ref instance);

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
            foreach (Transform row in transform)
            {
                Destroy(row.gameObject);
            }
            foreach (LeaderboardsScoreEntry entry in args.Scores)
            {
                var row = new GameObject("Row", typeof(Text));
                row.transform.SetParent(transform, false);
                row.GetComponent<Text>().text = "#" + entry.GlobalRank + " " + entry.UserName + " " + entry.Score + (entry.IsCurrentUserScore ? " (you)" : "");
            }
            Debug.Log("SteamLeaderboardsUI: '" + args.LeaderboardName + "' shows " + args.Scores.Count + " rows");
        }
    }
}
