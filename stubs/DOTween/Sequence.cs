// Replacement for DOTween's Sequence (DG.Tweening), written for this project: nested tweens and callbacks on a timeline.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            public float at;
            public Tween tween;
            public TweenCallback callback;
            public float End => tween == null ? at : at + tween.NestedSpan;
        }

        readonly List<Item> items = new List<Item>();
        float lastAppendAt;
        int renderedLoop = -1;
        float prevLocal = -1f;

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        internal void AddTween(float at, Tween tween)
        {
            if (tween == null || !tween.active || tween.isSequenced) return;
            tween.isSequenced = true;
            tween.isPlaying = false;
            var item = new Item { at = at, tween = tween };
            items.Add(item);
            duration = Math.Max(duration, item.End);
        }

        internal void AppendTween(Tween tween)
        {
            lastAppendAt = duration;
            AddTween(duration, tween);
        }

        internal override void OnStartup()
        {
        }

        internal override void Render(float playedTime)
        {
            LoopAt(playedTime, out var loop, out var fraction);
            var backwards = loopType == LoopType.Yoyo && loop % 2 == 1;
            var local = duration * EaseCurves.Evaluate(ease, backwards ? 1f - fraction : fraction);
            if (loop != renderedLoop)
            {
                if (renderedLoop >= 0)
                {
                    var wasBackwards = loopType == LoopType.Yoyo && renderedLoop % 2 == 1;
                    RunTimeline(wasBackwards ? 0f : duration);
                    if (!active) return;
                }
                renderedLoop = loop;
                if (!backwards)
                {
                    RewindNested();
                    prevLocal = -1f;
                }
            }
            RunTimeline(local);
        }

        /// <summary>Plays the timeline from the last rendered time to <paramref name="to"/>.</summary>
        void RunTimeline(float to)
        {
            var from = prevLocal;
            prevLocal = to;
            var forward = to >= from;
            var ordered = items.OrderBy(i => i.at).ToList();
            if (!forward) ordered.Reverse();
            foreach (var item in ordered)
            {
                if (!active) return;
                if (item.callback != null)
                {
                    if (forward && from < item.at && item.at <= to) Invoke(item.callback);
                    continue;
                }
                var touched = forward
                    ? to >= item.at && from <= item.End
                    : from >= item.at && to <= item.End;
                if (touched) item.tween.GotoNested(to - item.at);
            }
        }

        void RewindNested()
        {
            for (var i = items.Count - 1; i >= 0; i--)
                if (items[i].tween != null && items[i].tween.active) items[i].tween.Rewind();
        }

        internal override void Rewind()
        {
            RewindNested();
            renderedLoop = -1;
            prevLocal = -1f;
            position = 0f;
            completed = false;
        }

        internal override void OnKilled()
        {
            foreach (var item in items)
                if (item.tween != null)
                {
                    item.tween.active = false;
                    item.tween.isPlaying = false;
                }
        }
    }
}
