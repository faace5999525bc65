// Replacement for UniRx (the main-thread frame loop behind EveryUpdate, Timer and the like), written for this project.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    internal enum FramePhase
    {
        Update,
        LateUpdate,
        EndOfFrame
    }

    /// <summary>
    /// Runs registered steps on the engine stand-in's frame loop, in registration order. A step returns false when it is
    /// done. A step registered during a pass first runs in the next pass. EngineLoop.Reset drops every step.
    /// </summary>
    internal static class FrameLoop
    {
        sealed class Entry
        {
            public Func<bool> step;
            public bool removed;
        }

        static readonly List<Entry>[] phases = { new List<Entry>(), new List<Entry>(), new List<Entry>() };

        static FrameLoop()
        {
            EngineLoop.Updating += () => Run(FramePhase.Update);
            EngineLoop.LateUpdating += () => Run(FramePhase.LateUpdate);
            EngineLoop.EndOfFrame += () => Run(FramePhase.EndOfFrame);
            EngineLoop.Resetting += () =>
            {
                foreach (var list in phases)
                {
                    foreach (var e in list) e.removed = true;
                    list.Clear();
                }
            };
        }

        public static IDisposable Add(FramePhase phase, Func<bool> step)
        {
            var entry = new Entry { step = step };
            var list = phases[(int) phase];
            list.Add(entry);
            return Disposable.Create(() =>
            {
                entry.removed = true;
                list.Remove(entry);
            });
        }

        static void Run(FramePhase phase)
        {
            var list = phases[(int) phase];
            foreach (var entry in list.ToArray())
            {
                if (entry.removed) continue;
                bool keep;
                try
                {
                    keep = entry.step();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    keep = false;
                }
                if (!keep)
                {
                    entry.removed = true;
                    list.Remove(entry);
                }
            }
        }
    }
}
