// Replacement for LapinerTools' Steam Workshop/leaderboard UI (SteamLeaderboardsMain, the leaderboard controller), written for this project.
using System;
using System.Collections.Generic;
using LapinerTools.Common;
using LapinerTools.Steam.Data;
using Steamworks;

namespace LapinerTools.Steam
{
    /// <summary>
    /// Uploads and downloads scores on the Steam stand-in's leaderboards. As with Steam, each
    /// result comes back in a callback on the next frame. A board is created by its first upload;
    /// an upload keeps the user's best score.
    /// </summary>
    public class SteamLeaderboardsMain : SteamMainBase<SteamLeaderboardsMain>
    {
        /// <summary>Uploads the user's score (the board keeps the better of the old and new one).</summary>
        public void UploadScore(string p_leaderboardName, int p_score, Action<LeaderboardsUploadedScoreEventArgs> p_onUploadedScore)
        {
            DebugLog("UploadScore: " + p_score + " to '" + p_leaderboardName + "'");
            string error;
            bool running = CheckSteamRunning(out error);
            FrameCallbacks.NextFrame(() =>
            {
                var args = new LeaderboardsUploadedScoreEventArgs { LeaderboardName = p_leaderboardName, Score = p_score };
                if (!running)
                {
                    Fail(args, error);
                }
                else if (string.IsNullOrEmpty(p_leaderboardName))
                {
                    Fail(args, "UploadScore: a leaderboard needs a name.");
                }
                else
                {
                    SteamStandInUploadResult result = SteamStandIn.UploadLeaderboardScore(p_leaderboardName, p_score);
                    args.IsScoreChanged = result.ScoreChanged;
                    args.GlobalRankNew = result.GlobalRankNew;
                    args.GlobalRankPrevious = result.GlobalRankPrevious;
                    DebugLog("UploadScore: '" + p_leaderboardName + "' rank " + result.GlobalRankPrevious + " -> " + result.GlobalRankNew
                             + (result.ScoreChanged ? "" : " (better score kept)"));
                }
                p_onUploadedScore?.Invoke(args);
            });
        }

        /// <summary>Downloads the rows ranked p_rangeStart..p_rangeEnd (1-based, inclusive).</summary>
        public void DownloadScores(string p_leaderboardName, int p_rangeStart, int p_rangeEnd, Action<LeaderboardsDownloadedScoresEventArgs> p_onDownloadedScores)
        {
            DebugLog("DownloadScores: '" + p_leaderboardName + "' ranks " + p_rangeStart + ".." + p_rangeEnd);
            Download(p_leaderboardName, () => SteamStandIn.DownloadLeaderboardGlobal(p_leaderboardName, p_rangeStart, p_rangeEnd), p_onDownloadedScores);
        }

        /// <summary>
        /// Downloads the user's row with up to p_range rows above and below it; nothing when the
        /// user has no score on the board.
        /// </summary>
        public void DownloadScoresAroundUser(string p_leaderboardName, int p_range, Action<LeaderboardsDownloadedScoresEventArgs> p_onDownloadedScores)
        {
            DebugLog("DownloadScoresAroundUser: '" + p_leaderboardName + "' range " + p_range);
            Download(p_leaderboardName, () => SteamStandIn.DownloadLeaderboardAroundUser(p_leaderboardName, p_range, p_range), p_onDownloadedScores);
        }

        private void Download(string name, Func<List<SteamStandInLeaderboardEntry>> query, Action<LeaderboardsDownloadedScoresEventArgs> callback)
        {
            string error;
            bool running = CheckSteamRunning(out error);
            FrameCallbacks.NextFrame(() =>
            {
                var args = new LeaderboardsDownloadedScoresEventArgs { LeaderboardName = name };
                if (!running)
                {
                    Fail(args, error);
                }
                else
                {
                    foreach (SteamStandInLeaderboardEntry entry in query())
                    {
                        args.Scores.Add(new LeaderboardsScoreEntry
                        {
                            LeaderboardName = name,
                            UserName = entry.Name,
                            GlobalRank = entry.GlobalRank,
                            Score = entry.Score,
                            IsCurrentUserScore = entry.SteamId == SteamStandIn.UserSteamId,
                            SteamIDUser = entry.SteamIDUser,
                        });
                    }
                    DebugLog("downloaded " + args.Scores.Count + " scores of '" + name + "'");
                }
                callback?.Invoke(args);
            });
        }

        private static void Fail(ErrorEventArgs args, string error)
        {
            args.IsError = true;
            args.ErrorMessage = error;
            UnityEngine.Debug.LogError("SteamLeaderboardsMain: " + error);
        }
    }
}
