// Part of the DOTween replacement (DG.Tweening), written for this project: the rotation and shake tweeners behind the
// Transform shortcuts.
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace DG.Tweening
{
    /// <summary>Rotates a transform (world or local rotation) by interpolating euler angles, as the RotateMode asks.</summary>
    internal sealed class RotateTweener : Tweener
    {
        readonly Transform transform;
        readonly bool local;
        readonly Vector3 endValue;
        readonly RotateMode mode;
        Quaternion startRotation;
        Vector3 startEuler;
        Vector3 change;
        bool fromSet;

        internal RotateTweener(Transform transform, bool local, Vector3 endValue, float duration, RotateMode mode)
        {
            this.transform = transform;
            this.local = local;
            this.endValue = endValue;
            this.duration = duration;
            this.mode = mode;
            target = transform;
        }

        Quaternion Current
        {
            get => local ? transform.localRotation : transform.rotation;
            set
            {
                if (local) transform.localRotation = value;
                else transform.rotation = value;
            }
        }

        internal override void OnStartup()
        {
            if (fromSet) return;
            startRotation = Current;
            startEuler = startRotation.eulerAngles;
            if (isRelative || mode == RotateMode.WorldAxisAdd || mode == RotateMode.LocalAxisAdd) change = endValue;
            else if (mode == RotateMode.FastBeyond360) change = endValue - startEuler;
            else change = new Vector3(Shortest(endValue.x - startEuler.x), Shortest(endValue.y - startEuler.y), Shortest(endValue.z - startEuler.z));
        }

        static float Shortest(float delta)
        {
            delta %= 360f;
            if (delta > 180f) delta -= 360f;
            else if (delta < -180f) delta += 360f;
            return delta;
        }

        internal override void ApplyFrom()
        {
            var original = fromSet ? Quaternion.Euler(startEuler + change) : Current;
            var originalEuler = original.eulerAngles;
            startEuler = isRelative ? originalEuler + endValue : endValue;
            startRotation = Quaternion.Euler(startEuler);
            change = originalEuler - startEuler;
            fromSet = true;
            Current = startRotation;
        }

        internal override void Apply(float progress)
        {
            if (progress == 0f)
            {
                Current = startRotation;
                return;
            }
            switch (mode)
            {
                case RotateMode.WorldAxisAdd when !fromSet:
                    Current = Quaternion.Euler(change * progress) * startRotation;
                    break;
                case RotateMode.LocalAxisAdd when !fromSet:
                    Current = startRotation * Quaternion.Euler(change * progress);
                    break;
                default:
                    Current = Quaternion.Euler(startEuler + change * progress);
                    break;
            }
        }
    }

    /// <summary>Shakes a transform's local position through random points of falling strength, ending where it started.</summary>
    internal sealed class ShakeTweener : Tweener
    {
        readonly Transform transform;
        readonly float strength;
        readonly int vibrato;
        readonly float randomness;
        readonly bool snapping;
        readonly bool fadeOut;
        Vector3 start;
        Vector3[] points;

        internal ShakeTweener(Transform transform, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut)
        {
            this.transform = transform;
            this.duration = duration;
            this.strength = strength;
            this.vibrato = vibrato;
            this.randomness = randomness;
            this.snapping = snapping;
            this.fadeOut = fadeOut;
            target = transform;
        }

        internal override void OnStartup()
        {
            start = transform.localPosition;
            var count = Math.Max(2, (int) (vibrato * duration));
            points = new Vector3[count];
            var direction = Random.onUnitSphere;
            for (var i = 0; i < count - 1; i++)
            {
                var size = fadeOut ? strength * (1f - i / (float) (count - 1)) : strength;
                if (i > 0)
                {
                    var turn = Quaternion.AngleAxis(Random.Range(-randomness, randomness), Random.onUnitSphere);
                    direction = (turn * -direction).normalized;
                }
                var offset = direction * size;
                if (snapping) offset = new Vector3(Mathf.Round(offset.x), Mathf.Round(offset.y), Mathf.Round(offset.z));
                points[i] = offset;
            }
            points[count - 1] = Vector3.zero;
        }

        internal override void ApplyFrom()
        {
        }

        internal override void Apply(float progress)
        {
            progress -= (float) Math.Floor(progress);
            if (progress <= 0f || progress >= 1f)
            {
                transform.localPosition = start;
                return;
            }
            var scaled = progress * points.Length;
            var index = Math.Min((int) scaled, points.Length - 1);
            var previous = index == 0 ? Vector3.zero : points[index - 1];
            transform.localPosition = start + Vector3.LerpUnclamped(previous, points[index], scaled - index);
        }
    }
}
