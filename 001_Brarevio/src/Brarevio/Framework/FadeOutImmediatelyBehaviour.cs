using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.Framework
{
    /// <summary>
    /// Makes the parent's background graphic transparent at once.
    /// </summary>
    public class FadeOutImmediatelyBehaviour : ITransformExecutable
    {
        private Graphic background;

        public ITransformExecutable Initialize(Transform parent)
        {
            background = parent.GetComponent<Graphic>();

            return this;
        }

        public void Execute()
        {
            if (background == null) return;
            background.DOKill();
            var c = background.color;
            c.a = 0f;
            background.color = c;
        }
    }
}
