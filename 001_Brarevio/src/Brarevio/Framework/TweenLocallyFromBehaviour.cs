/*
 * Two executable tweens move the target's local position relative to where it sat at Awake. The
 * From variant jumps to an offset and slides back home. The To variant starts at home and moves
 * out by the offset, optionally looping.
 */
using DG.Tweening;
using UnityEngine;

namespace Brarevio.Framework
{
    public class TweenLocallyFromBehaviour : MonoBehaviour, IExecutableBehaviour
    {
        [SerializeField] Transform target;

        public Vector3 distance;
        public float duration;
        public float delay;
        public Ease ease;
        public bool ignoreTimeScale;

        [HideInInspector]
        public Vector3 initialPosition;

        void Awake()
        {
            initialPosition = target.transform.localPosition;
        }

        public void Execute()
        {
            // The tween runs on scaled time, so multiplying by timeScale keeps its real-time
            // length: at timeScale 2, a duration of 0.5 becomes 1.0 scaled seconds, which is still
            // 0.5 real seconds.
            var timeScale = ignoreTimeScale ? Time.timeScale : 1;
            
            target.transform.DOKill(complete: true);
            // Completing any running tween before snapping makes each run start from the same
            // point. For example, home (0, 0, 0) and distance (0, -50, 0) jumps to (0, -50, 0) and
            // then slides to (0, 0, 0).
            target.transform.localPosition = initialPosition + distance;
            target.transform
                .DOLocalMove(initialPosition, duration * timeScale, false)
                .SetDelay(delay * timeScale)
                .SetEase(ease);
        }
    }

    public class TweenLocallyToBehaviour : MonoBehaviour, IExecutableBehaviour
    {
        [SerializeField] Transform target;

        public Vector3 distance;
        public float duration;
        public float delay;
        public Ease ease;
        public int loop;
        public LoopType loopType;
        public bool ignoreTimeScale;
        public bool isBackToInitialPosition;

        [HideInInspector]
        public Vector3 initialPosition;

        void Awake()
        {
            initialPosition = target.transform.localPosition;
        }

        public void Execute()
        {
            var timeScale = ignoreTimeScale ? Time.timeScale : 1;

            target.transform.DOKill(complete: true);
            // Snapping home first makes each run go from home out to home plus distance, whatever
            // position an earlier run left behind.
            target.transform.localPosition = initialPosition;
            target.transform
                .DOLocalMove(initialPosition + distance, duration * timeScale, false)
                .SetDelay(delay * timeScale)
                .SetEase(ease)
                .SetLoops(loop, loopType)
                .OnComplete(() =>
                {
                    // OnComplete picks the resting spot explicitly. With Yoyo and an even loop
                    // count, the tween already ends at home.
                    if (isBackToInitialPosition)
                    {
                        target.localPosition = initialPosition;
                    }
                    else
                    {
                        target.localPosition = initialPosition + distance;
                    }
                })
                ;
        }
    }
}
