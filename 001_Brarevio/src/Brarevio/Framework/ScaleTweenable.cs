/*
 * Extension methods that tween an ITweenable: scale on its ScaleParent and shake on its
 * JumpParent. Each one first finishes any tween already running on that transform.
 */
using DG.Tweening;
using UnityEngine;

namespace Brarevio.Framework
{
    public static class ScaleTweenable
    {
        public static void Tween(this ITweenable tweenable, Vector3 startScale, Vector3 endScale, float duration, Ease ease)
        {
            // Finishing the old tween first lets the new one restart from startScale instead of
            // competing with it.
            tweenable.ScaleParent.DOKill(true);
            tweenable.ScaleParent.localScale = startScale;
            tweenable.ScaleParent.DOScale(endScale, duration)
                .SetEase(ease)
                .OnComplete(() => tweenable.ScaleParent.localScale = endScale)
                ;
        }
    }

    public static class ShakeTweenable
    {
        public static void Tween(this ITweenable tweenable, float duration, float strength, int vibrato
            , float randomness = 90f, bool IsReturnToInitialPosition = true)
        {
            tweenable.JumpParent.DOKill(true);
            // This is read after DOKill(true). That call has already run the previous shake's
            // OnComplete, which puts back its start position, so repeated shakes do not drift.
            var initialPosition = tweenable.JumpParent.localPosition;
            tweenable.JumpParent.DOShakePosition(duration, strength, vibrato, randomness)
                .SetEase(Ease.OutQuad)
                .OnComplete(() => 
                {
                    if (IsReturnToInitialPosition) { tweenable.JumpParent.localPosition = initialPosition;  }
                })
                ;
        }
    }

}
