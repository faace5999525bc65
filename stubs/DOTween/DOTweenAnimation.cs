// Replacement for DOTween Pro's DOTweenAnimation component (DG.Tweening), written for this project: one tween of its
// own transform, set up by its fields, created on Awake and played on Start when autoPlay is set.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        /// <summary>
        /// Only five transform tweens are offered. DOTween Pro's component also animates colour,
        /// fade, text, punch, shake and more.
        /// </summary>
        public enum AnimationType
        {
            Move,
            LocalMove,
            Rotate,
            LocalRotate,
            Scale
        }

        public AnimationType animationType = AnimationType.Move;
        public Vector3 endValueV3;
        public float duration = 1f;
        public float delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType = LoopType.Restart;
        public bool isRelative;
        public bool isFrom;
        public bool isIndependentUpdate;
        public bool autoPlay = true;

        Tween tween;
        bool hasInitial;
        Vector3 initialPosition;
        Vector3 initialLocalPosition;
        Quaternion initialRotation;
        Quaternion initialLocalRotation;
        Vector3 initialScale;

        void Awake()
        {
            CreateTween(autoPlay);
        }

        /// <summary>Plays the tween again from its start; a tween killed meanwhile (DOKill) is made again from the first start values.</summary>
        public void DORestart()
        {
            if (tween != null && tween.active)
            {
                tween.DoRestart();
                return;
            }
            RestoreInitial();
            CreateTween(true);
        }

        void OnDestroy()
        {
            tween?.Kill();
        }

        void CreateTween(bool play)
        {
            if (!hasInitial)
            {
                hasInitial = true;
                initialPosition = transform.position;
                initialLocalPosition = transform.localPosition;
                initialRotation = transform.rotation;
                initialLocalRotation = transform.localRotation;
                initialScale = transform.localScale;
            }
            Tweener t;
            switch (animationType)
            {
                case AnimationType.LocalMove:
                    t = transform.DOLocalMove(endValueV3, duration);
                    break;
                case AnimationType.Rotate:
                    t = transform.DORotate(endValueV3, duration);
                    break;
                case AnimationType.LocalRotate:
                    t = transform.DOLocalRotate(endValueV3, duration);
                    break;
                case AnimationType.Scale:
                    t = transform.DOScale(endValueV3, duration);
                    break;
                default:
                    t = transform.DOMove(endValueV3, duration);
                    break;
            }
            // The tween is always kept alive here. DOTween Pro's component has an autoKill field,
            // true by default, that kills a finished tween.
            t.autoKill = false;
            t.SetDelay(delay).SetEase(easeType).SetLoops(loops, loopType).SetUpdate(isIndependentUpdate).SetRelative(isRelative);
            if (isFrom) t.From(isRelative);
            t.isPlaying = play;
            tween = t;
        }

        void RestoreInitial()
        {
            if (!hasInitial) return;
            switch (animationType)
            {
                case AnimationType.Move:
                    transform.position = initialPosition;
                    break;
                case AnimationType.LocalMove:
                    transform.localPosition = initialLocalPosition;
                    break;
                case AnimationType.Rotate:
                    transform.rotation = initialRotation;
                    break;
                case AnimationType.LocalRotate:
                    transform.localRotation = initialLocalRotation;
                    break;
                case AnimationType.Scale:
                    transform.localScale = initialScale;
                    break;
            }
        }
    }
}
