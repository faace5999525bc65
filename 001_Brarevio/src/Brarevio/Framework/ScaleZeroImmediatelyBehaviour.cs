using DG.Tweening;
using UnityEngine;

namespace Brarevio.Framework
{
    /// <summary>
    /// Sets the scale to zero at once, with no animation.
    /// </summary>
    public class ScaleZeroImmediatelyBehaviour : AbstractScaleBehaviour
    {
        protected override Vector3 StartScale => Vector3.zero;

        protected override Vector3 EndScale => Vector3.zero;

        protected override float Duration => 0f;

        protected override Ease Ease => Ease.Linear;
    }
}
