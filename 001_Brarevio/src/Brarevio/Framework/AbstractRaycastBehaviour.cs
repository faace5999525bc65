using System.Collections.Generic;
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

        private List<Graphic> graphics;

        public ITransformExecutable Initialize(Transform parent)
        {
            graphics = parent.GetComponentsInChildren<Graphic>(true).ToList();

            return this;
        }

        public void Execute()
        {
            graphics.ForEach(g => g.raycastTarget = IsRaycastTarget);
        }
    }
}
