using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace Brarevio.Framework
{
    /// <summary>
    /// Scales every ITweenable under the parent from the subclass's start scale to its end scale.
    /// </summary>
    public abstract class AbstractScaleBehaviour : ITransformExecutable
    {
        protected abstract Vector3 StartScale { get; }

        protected abstract Vector3 EndScale { get; }

        protected abstract float Duration { get; }

        protected abstract Ease Ease { get; }

        public List<ITweenable> Tweenables { get; set; }

        public ITransformExecutable Initialize(Transform parent)
        {
            Tweenables = parent.GetComponentsInChildren<ITweenable>(true).ToList();

            return this;
        }

        public void Execute()
        {
            Tweenables.ForEach(t => t.Tween(StartScale, EndScale, Duration, Ease));
        }
    }
}
