/*
 * Fades the graphic's alpha in when ShowableViewModel.IsShown becomes true and out when it becomes
 * false. The opaque colour is the graphic's colour at Start, or whatever colour an earlier
 * SetColor call supplied.
 */
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.Framework
{
    [RequireComponent(typeof(Graphic))]
    public class OnShowAndHideFadeBehaviour : MonoBehaviour
    {
        [SerializeField] ShowableViewModel model;
        Graphic graphic;

        [SerializeField] float showDuration;
        [SerializeField] float showDelay;
        [SerializeField] float hideDuration;
        [SerializeField] float hideDelay;
        [SerializeField] bool ignoreTimeScale;

        Color initialColor;
        Color transparentColor;

        bool isInitialized;

        void Start()
        {
            graphic = GetComponent<Graphic>();

            // SetColor only acts on its first call, so if it already ran before Start, this call
            // is ignored and the earlier colour stays.
            SetColor(graphic.color);

            // Read once at Start. When ignoreTimeScale is set, durations and delays are multiplied
            // by the time scale, keeping their real-time length. For example, at timeScale 2 a
            // showDuration of 0.5 becomes 1.0 scaled seconds, which is still 0.5 real seconds.
            var timeScale = ignoreTimeScale ? Time.timeScale : 1;
            
            model.IsShown
                .Where(b => b)
                .Subscribe(_ =>
                {
                    // Completing the running tween first applies its OnComplete colour, so the new
                    // fade starts from a fixed colour and the old one cannot finish later over it.
                    graphic.DOKill(complete: true);

                    graphic.color = transparentColor;
                    graphic.DOColor(initialColor, showDuration * timeScale)
                        .SetDelay(showDelay * timeScale)
                        .OnComplete(() => graphic.color = initialColor)
                        ;
                })
                .AddTo(this)
                ;
            
            model.IsShown
                .Where(b => !b)
                .Subscribe(_ =>
                {
                    graphic.DOKill(complete: true);

                    graphic.color = initialColor;
                    graphic.DOColor(transparentColor, hideDuration * timeScale)
                        .SetDelay(hideDelay * timeScale)
                        .OnComplete(() => graphic.color = transparentColor)
                        ;
                })
                .AddTo(this)
                ;

            // Subscribing already delivered the current value; when it is false, the graphic is
            // also made transparent immediately here.
            if (!model.IsShown.Value)
            {
                graphic.color = transparentColor;
            }
        }

        /// <summary>
        /// Stores the opaque colour and a copy with zero alpha, then applies the colour. For
        /// example, (1, 0.5, 0, 0.8) gives a transparent (1, 0.5, 0, 0). It may be called before
        /// Start, which is why it fetches the graphic itself.
        /// </summary>
        public void SetColor(Color color)
        {
            if (isInitialized)
            {
                return;
            }

            initialColor = color;

            var c = color;
            c.a = 0.0f;
            transparentColor = c;

            if (graphic == null)
            {
                graphic = GetComponent<Graphic>();
            }

            graphic.color = color;

            isInitialized = true;
        }
    }
}
