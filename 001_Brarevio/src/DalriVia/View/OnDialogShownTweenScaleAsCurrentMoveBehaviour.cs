/*
 * Moves this object in from an offset on show and out to an offset on hide, driven by the
 * referenced model's IsShown flag, and logs each transition to the console. The rest position is
 * recorded in Awake. Each change completes running tweens, jumps to the start point and tweens
 * with the configured duration, delay and ease, and a final assignment pins the end point.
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
    /// ダイアログ表示/非表示時にObjectをDOLocalMoveさせるコンポーネント。
    /// </summary>
    public class OnDialogShownTweenScaleAsCurrentMoveBehaviour : MonoBehaviour
    {
        [SerializeField]
        private DeprecatedShowableViewModel model;
        [SerializeField]
        private Vector3 showDistance;
        [SerializeField]
        private float showDuration;
        [SerializeField]
        private float showDelay;
        [SerializeField]
        private Ease showEase;
        [SerializeField]
        private Vector3 hideDistance;
        [SerializeField]
        private float hideDuration;
        [SerializeField]
        private float hideDelay;
        [SerializeField]
        private Ease hideEase;
        [SerializeField]
        private bool ignoreTimeScale;

        /// <summary>
        /// Rest position shared by both directions: the show tween ends here, and the hide offset
        /// is measured from it.
        /// </summary>
        private Vector3 initialPosition;

        void Awake()
        {
            initialPosition = transform.localPosition;
            model.IsShown.Value = model.IsShown.Value; // 初期状態
        }

        void Start()
        {
            model.IsShown
                .Where(b => b)
                .Subscribe(_ =>
                {
                    float timeScale = ignoreTimeScale ? Time.timeScale : 1.0f;
                    Debug.Log("Show");
                    transform.DOKill(true);
                    // The show offset is the starting point, so a showDistance of (300, 0, 0)
                    // makes the object enter from 300 units to the right of rest.
                    transform.localPosition = initialPosition + showDistance;
                    transform.DOLocalMove(initialPosition, showDuration * timeScale)
                        .SetDelay(showDelay * timeScale)
                        .SetEase(showEase)
                        .OnComplete(() => transform.localPosition = initialPosition);
                })
                .AddTo(this);

            model.IsShown
                .Where(b => !b)
                .Subscribe(_ =>
                {
                    float timeScale = ignoreTimeScale ? Time.timeScale : 1.0f;
                    Debug.Log("Hide");
                    transform.DOKill(true);
                    transform.localPosition = initialPosition;
                    transform.DOLocalMove(initialPosition + hideDistance, hideDuration * timeScale)
                        .SetDelay(hideDelay * timeScale)
                        .SetEase(hideEase)
                        .OnComplete(() => transform.localPosition = initialPosition + hideDistance);
                })
                .AddTo(this);
            // A model already hidden at Start parks the object at the hide offset without
            // animating.
            if (!model.IsShown.Value)
            {
                transform.localPosition = initialPosition + hideDistance;
            }
        }
    }
}
