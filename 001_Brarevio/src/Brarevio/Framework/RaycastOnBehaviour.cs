using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.Framework
{
    /// <summary>
    /// Lets every graphic under the parent take raycasts.
    /// </summary>
    public class RaycastOnBehaviour : ITransformExecutable
    {
        private List<Graphic> graphics;

        public ITransformExecutable Initialize(Transform parent)
        {
            graphics = parent.GetComponentsInChildren<Graphic>(true).ToList();

            return this;
        }

        public void Execute()
        {
            graphics.ForEach(g => g.raycastTarget = true);
        }
    }
}
