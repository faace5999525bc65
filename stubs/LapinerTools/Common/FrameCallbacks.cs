// Replacement for LapinerTools' Steam Workshop/leaderboard UI (how its Steam call results come back on a later frame), written for this project.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LapinerTools.Common
{
    /// <summary>
    /// Steam answers its calls asynchronously, in a later frame's callbacks. The replacement does
    /// the same: work queued here runs on the frame loop (EngineLoop.Updating) of the next frame.
    /// An engine reset drops whatever is still queued.
    /// </summary>
    internal static class FrameCallbacks
    {
        private struct Pending
        {
            public int DueFrame;
            public Action Action;
        }

        private static List<Pending> pending = new List<Pending>();

        static FrameCallbacks()
        {
            EngineLoop.Updating += RunDue;
            EngineLoop.Resetting += () => pending.Clear();
        }

        /// <summary>Runs the action during the next frame (never during the current one).</summary>
        internal static void NextFrame(Action action)
        {
            pending.Add(new Pending { DueFrame = Time.frameCount + 1, Action = action });
        }

        private static void RunDue()
        {
            if (pending.Count == 0)
            {
                return;
            }
            int frame = Time.frameCount;
            var due = new List<Action>();
            var later = new List<Pending>();
            foreach (var item in pending)
            {
                if (item.DueFrame <= frame)
                {
                    due.Add(item.Action);
                }
                else
                {
                    later.Add(item);
                }
            }
            // Work queued by the actions below goes to `pending` again and waits for a later frame.
            pending = later;
            foreach (var action in due)
            {
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                }
            }
        }
    }
}
