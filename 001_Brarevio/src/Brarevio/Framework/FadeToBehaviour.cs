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
        /// Any running tween on the graphic is completed first so a previous fade cannot finish
        /// later and overwrite this one.
        /// </summary>
        public void Execute()
        {
            target.DOKill(complete: true);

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
            // A fade still running on the graphic is completed first, so the colour captured next
            // is its end colour and not one taken mid-fade.
            target.DOKill(complete: true);
            // The colour captured before the jump to fromColor becomes the tween's target.
            var currentColor = target.color;
            
            target.color = fromColor;
            target.DOColor(currentColor, duration)
                .SetEase(ease)
                .SetDelay(delay)
                .OnComplete(() => target.color = currentColor)
                ;
        }
    }
}
