/*
 * Sets up the dialog's animations. Two scale settings define the open and close tweens. A shake
 * base class jolts every ITweenable beneath a transform. DialogViewFlaggedViewBehaviour fills the
 * three lists that FlaggableViewBehaviour runs: one at start-up, one when the model's flag turns
 * true, and one when it turns false. Each entry is bound to the dialog's own transform through
 * Initialize before it is stored.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Sirenix.OdinInspector;
using UnityEngine;
using UniRx;

namespace Brarevio.Framework
{

    /// <summary>
    /// Grows from zero to full size in 0.5 seconds, and OutBack overshoots slightly past one before
    /// settling.
    /// </summary>
    public class DialogOpenScaleBehaviour : AbstractScaleBehaviour
    {
        protected override Vector3 StartScale => Vector3.zero;

        protected override Vector3 EndScale => Vector3.one;

        protected override float Duration => 0.5f;

        protected override Ease Ease => Ease.OutBack;
    }

    /// <summary>
    /// Shrinks from full size to zero in 0.35 seconds, and InBack pulls slightly outward before
    /// collapsing.
    /// </summary>
    public class DialogCloseScaleBehaviour : AbstractScaleBehaviour
    {
        protected override Vector3 StartScale => Vector3.one;

        protected override Vector3 EndScale => Vector3.zero;

        protected override float Duration => 0.35f;

        protected override Ease Ease => Ease.InBack;
    }

    public abstract class AbstractViewShakeBehaviour : ITransformExecutable
    {
        protected abstract float Duration { get; }

        protected abstract float Strength { get; }

        protected abstract int Vibrato { get; }

        protected abstract float Randomness { get; }

        public List<ITweenable> Tweenables { get; set; }

        public ITransformExecutable Initialize(Transform parent)
        {
            // Passing true includes inactive children. The list is a snapshot, so tweenables added
            // after Initialize are not shaken.
            Tweenables = parent.GetComponentsInChildren<ITweenable>(true).ToList();

            return this;
        }

        public void Execute()
        {
            // The float, float, int, float arguments pick ShakeTweenable.Tween. Initialize must
            // run first, or Tweenables is null here.
            Tweenables.ForEach(t => { t.Tween(Duration, Strength, Vibrato, Randomness); });
        }
    }

    public class DialogViewFlaggedViewBehaviour : FlaggableViewBehaviour
    {
        private List<ITransformExecutable> initialAnimation;
        private List<ITransformExecutable> flaggedAnimation;
        private List<ITransformExecutable> unflaggedAnimation;

        public override List<ITransformExecutable> InitialBehaviours => initialAnimation;

        public override List<ITransformExecutable> FlaggedBehaviours => flaggedAnimation;

        public override List<ITransformExecutable> UnflaggedBehaviours => unflaggedAnimation;

        protected override void SetBehaviours()
        {
            initialAnimation = new List<ITransformExecutable>()
            {
                new ScaleZeroImmediatelyBehaviour().Initialize(this.transform),
                new FadeOutImmediatelyBehaviour().Initialize(this.transform),
                new RaycastOffBehaviour().Initialize(this.transform),
            };

            flaggedAnimation = new List<ITransformExecutable>()
            {
                new DialogOpenScaleBehaviour().Initialize(this.transform),
                new DialogBackgroundFadeInBehaviour().Initialize(this.transform),
                new RaycastOnBehaviour().Initialize(this.transform),
            };

            unflaggedAnimation = new List<ITransformExecutable>()
            {
                new DialogCloseScaleBehaviour().Initialize(this.transform),
                new DialogBackgroundFadeOutBehaviour().Initialize(this.transform),
                new RaycastOffBehaviour().Initialize(this.transform),
            };
        }
    }
}
