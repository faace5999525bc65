/*
 * Animates this object with a hop and a vertical squash whenever the referenced model's IsShown
 * flag changes, using the model's InitialPosition and InitialScale as the rest pose. Each change
 * completes running tweens, then starts a position tween that goes out by the configured distance
 * and back, alongside a scale tween. The scale tween grows from zero height on show or shrinks to
 * zero height on hide. A model hidden at Start leaves the object flattened.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using DG.Tweening;
using UnityEngine.UI;
using System;

namespace DalriVia.View
{
    /// <summary>
    /// ダイアログ表示/非表示時にObjectをDOJumpさせるコンポーネント。
    /// </summary>
    public class OnDialogShowAndHideTweenJumpBehaviour : MonoBehaviour
    {
        public DeprecatedShowableViewModel model;
        public Vector3 showDistance;
        public float showDuration;
        public float showDelay;
        public Vector3 hideDistance;
        public float hideDuration;
        public float hideDelay;
        public bool ignoreTimeScale;

        // Start is called before the first frame update
        void Start()
        {
            model.IsShown
                .Where(b => b)
                .Subscribe(_ =>
                {
                    float timeScale = ignoreTimeScale ? Time.timeScale : 1.0f;
                    // Completing earlier tweens first applies their end values and callbacks, so a
                    // new change never starts from a half-finished pose. The move below takes half
                    // the duration each way through a two-loop yoyo. For example, showDuration 0.6
                    // at factor 1 gives 0.3 seconds out and 0.3 back, matching the 0.6-second
                    // scale tween.
                    transform.DOKill(true);
                    
                    // Position
                    transform.DOLocalMove(model.InitialPosition + showDistance, showDuration * timeScale / 2f)
                        .SetDelay(showDelay * timeScale)
                        .SetLoops(2, LoopType.Yoyo)
                        .SetEase(Ease.OutQuad)
                        .OnComplete(() =>
                        {
                            transform.localPosition = model.InitialPosition;
                        });

                    // Scale
                    Vector3 initialScale = model.InitialScale;
                    initialScale.y = 0;
                    // Collapsing the height before the tween makes the dialog grow from a flat
                    // line, and OutBack lets it overshoot slightly before settling.
                    transform.localScale = initialScale;
                    transform.DOScale(model.InitialScale, showDuration * timeScale)
                        .SetDelay(showDelay * timeScale)
                        .SetEase(Ease.OutBack)
                        .OnComplete(() =>
                        {
                            transform.localScale = model.InitialScale;
                        });
                })
                .AddTo(this);
            model.IsShown
                .Where(b => !b)
                .Subscribe(_ =>
                {
                    float timeScale = ignoreTimeScale ? Time.timeScale : 1.0f;
                    transform.DOKill(true);

                    // Position
                    transform.DOLocalMove(model.InitialPosition + hideDistance, hideDuration * timeScale / 2f)
                        .SetDelay(hideDelay * timeScale)
                        .SetLoops(2, LoopType.Yoyo)
                        .SetEase(Ease.OutQuad)
                        .OnComplete(() =>
                        {
                            transform.localPosition = model.InitialPosition;
                        });
                    
                    // scale
                    Vector3 hideScale = model.InitialScale;
                    // Only the height goes to zero on hide, so width and depth keep their rest
                    // values.
                    hideScale.y = 0;
                    transform.DOScale(hideScale, hideDuration * timeScale)
                        .SetDelay(hideDelay * timeScale)
                        .SetEase(Ease.OutQuad)
                        .OnComplete(() =>
                        {
                            transform.localScale = hideScale;
                        });
                })
                .AddTo(this);

            if (!model.IsShown.Value)
            {
                Vector3 initialScale = model.InitialScale;
                initialScale.y = 0;
                transform.localScale = initialScale;
            }
        }
    }
}
