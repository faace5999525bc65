/*
 * When executed, scales the target relative to its scale at Awake, with looping, then leaves it at
 * either the initial or the scaled size.
 */
using DG.Tweening;
using UnityEngine;

namespace Brarevio.Framework
{
    public class ScaleBehaviour : MonoBehaviour, IExecutableBehaviour
    {
        [SerializeField] Transform target;
        
        public float duration = 0.125f;
        public float delay;
        public Vector3 scaleTimes = Vector3.one * 1.3f;
        public Ease ease;
        public int loops = 2;
        public LoopType loopType = LoopType.Yoyo;
        public bool isBackToInitialScale;

        Vector3 initialScale;
        Vector3 toScale;

        void Awake()
        {
            initialScale = target.transform.localScale;
        }

        public void Execute()
        {
            // Computed per axis from the Awake scale, so repeated Executes do not compound. For
            // example, an initial (2, 2, 1) with the default 1.3 gives (2.6, 2.6, 1.3).
            toScale = new Vector3(
                initialScale.x * scaleTimes.x,
                initialScale.y * scaleTimes.y,
                initialScale.z * scaleTimes.z
            );
            
            target.transform.DOKill(complete: true);
            // SetUpdate(true) runs the tween on unscaled time, so a time scale of 0 does not stall
            // it. The default of 2 Yoyo loops goes out and comes back.
            target.transform
                .DOScale(toScale, duration)
                .SetLoops(loops, loopType)
                .SetDelay(delay)
                .SetEase(ease)
                .SetUpdate(true)
                .OnComplete(() 
                    =>
                {
                    // OnComplete sets the exact resting scale. With Yoyo and an even loop count,
                    // the tween already ends at the initial scale.
                    if (isBackToInitialScale)
                    {
                        target.transform.localScale = initialScale;
                    }
                    else
                    {
                        target.transform.localScale = toScale;
                    }
                })
                ;
        }
    }
}
