/*
 * Hides every showable dialog under a letter box canvas at once, then schedules the canvas to be
 * destroyed after a delay of five seconds by default.
 */
using DalriVia.View;
using MelroBex.View;
using System.Linq;
using UnityEngine;

namespace MelroBex.OutGame
{
    public static class HideThenDestroyLetterBoxUseCase
    {
        public static void Execute(Canvas letterBox, float destroyDelay = 5)
        {
            var letterBoxDialogs = letterBox.GetComponentsInChildren<DeprecatedShowableViewModel>().ToList();
            letterBoxDialogs.ForEach(d => d.IsShown.Value = false);
            // Destruction is scheduled rather than immediate; with a delay of 0, Unity removes the
            // object after the current frame's update.
            GameObject.Destroy(letterBox.gameObject, destroyDelay);
        }
    }
}
