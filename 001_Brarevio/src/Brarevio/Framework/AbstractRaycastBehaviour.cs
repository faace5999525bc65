using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.Framework
{
    /// <summary>
    /// Sets whether every graphic under the parent takes raycasts.
    /// </summary>
    public abstract class AbstractRaycastBehaviour : ITransformExecutable
    {
        protected abstract bool IsRaycastTarget { get; }

        private Transform parent;

        public ITransformExecutable Initialize(Transform parent)
        {
            this.parent = parent;

            return this;
        }

        /// <summary>
        /// The graphics are gathered here, so children added after Initialize (cloned buttons) are set too.
        /// </summary>
        public void Execute()
        {
            parent.GetComponentsInChildren<Graphic>(true).ToList().ForEach(g => g.raycastTarget = IsRaycastTarget);
        }
    }
}
