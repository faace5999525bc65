/*
 * Fades the required Graphic in and out with the referenced model's IsShown flag, tweening between
 * an initial color and the same color with zero alpha. SetColor fixes both colors once. Start uses
 * the Graphic's current color unless SetColor already ran, then subscribes show and hide tweens
 * and makes the Graphic transparent if the model starts hidden.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using DG.Tweening;
using UnityEngine.UI;

namespace DalriVia.View
{
    /// <summary>
    /// ダイアログ表示/非表示時にObjectをFadeさせるコンポーネント。
    /// </summary>
    [RequireComponent(typeof(Graphic))]
    public class OnShowAndHideFadeBehaviour : MonoBehaviour
    {
        [SerializeField]
        private DeprecatedShowableViewModel model;

        private Graphic graphic;

        [SerializeField]
        private float showDuration;
        [SerializeField]
        private float showDelay;
        [SerializeField]
        private float hideDuration;
        [SerializeField]
        private float hideDelay;
        [SerializeField]
        private bool ignoreTimeScale;

        private Color initialColor;
        /// <summary>
        /// Same RGB as initialColor with alpha 0, so (1, 0.5, 0, 0.8) becomes (1, 0.5, 0, 0).
        /// </summary>
        private Color transparentColor;
        private bool isInitialized;

        // Start is called before the first frame update
        void Start()
        {
            graphic = GetComponent<Graphic>();
            SetColor(graphic.color);

            float timeScale = ignoreTimeScale ? Time.timeScale : 1.0f;
            model.IsShown
                .Where(b => b)
                .Subscribe(_ =>
                {
                    // Completing the previous color tween and resetting to transparent makes each
                    // show fade across the full range.
                    graphic.DOKill(true);
                    graphic.color = transparentColor;
                    graphic.DOColor(initialColor, showDuration * timeScale)
                        .SetDelay(showDelay * timeScale)
                        .OnComplete(() =>
                        {
                            graphic.color = initialColor;
                        });
                    
                })
                .AddTo(this);
            model.IsShown
                .Where(b => !b)
                .Subscribe(_ =>
                {
                    graphic.DOKill(true);
                    graphic.color = initialColor;
                    graphic.DOColor(transparentColor, hideDuration * timeScale)
                        .SetDelay(hideDelay * timeScale)
                        .OnComplete(() =>
                        {
                            graphic.color = transparentColor;
                        });
                })
                .AddTo(this);

            if (!model.IsShown.Value)
            {
                graphic.color = transparentColor;
            }
        }

        /// <summary>
        /// 初期色を設定する。
        /// </summary>
        /// <remarks>
        /// 初回の呼び出しのみ有効。
        /// </remarks>
        public void SetColor(Color color)
        {
            // Returning early keeps the first color given, so a call made before Start wins over
            // the Graphic's own color.
            if (isInitialized) return;
            initialColor = color;
            Color alpha = color;
            alpha.a = 0;
            transparentColor = alpha;
            // A call made before Start finds graphic unset, so it is fetched here.
            if (graphic == null) graphic = GetComponent<Graphic>();
            graphic.color = color;
            isInitialized = true;
        }
    }
}
