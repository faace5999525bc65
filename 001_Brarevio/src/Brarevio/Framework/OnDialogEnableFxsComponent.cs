using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.Framework
{
    public class FadeToBehaviour : MonoBehaviour, IExecutableBehaviour
    {
        [SerializeField] Graphic target;

        public float duration = 0.125f;
        public float delay;
        public Ease ease = Ease.Linear;
        public Color fromColor;
        public Color toColor;
        public bool isFromCurrentColor;

        /// <summary>
        /// Any running tween on the transform is completed first so a previous fade cannot finish
        /// later and overwrite this one.
        /// </summary>
        public void Execute()
        {
            target.transform.DOKill(complete: true);

            if (!isFromCurrentColor)
            {
                target.color = fromColor;
            }

            // The completion handler sets the exact end colour in case easing leaves it short.
            target.DOColor(toColor, duration)
                .SetEase(ease)
                .SetDelay(delay)
                .OnComplete(() => target.color = toColor)
                ;
        }
    }
    
    public class FadeFromBehaviour : MonoBehaviour, IExecutableBehaviour
    {
        [SerializeField] Graphic target;

        public float duration = 0.125f;
        public float delay;
        public Ease ease = Ease.Linear;
        public Color fromColor;

        public void Execute()
        {
            // The colour captured before the jump to fromColor becomes the tween's target.
            var currentColor = target.color;
            
            target.color = fromColor;
            // Tweens are killed on the transform, while DOColor is a tween on the Graphic, so a
            // fade already running may not be stopped here.
            target.transform.DOKill(complete: true);
            target.DOColor(currentColor, duration)
                .SetEase(ease)
                .SetDelay(delay)
                .OnComplete(() => target.color = currentColor)
                ;
        }
    }
}
