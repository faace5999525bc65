using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.Framework
{
    /// <summary>
    /// Fades the parent's background graphic back to the alpha it had when this was initialized.
    /// </summary>
    public class DialogBackgroundFadeInBehaviour : ITransformExecutable
    {
        private Graphic background;
        private float shownAlpha;

        public ITransformExecutable Initialize(Transform parent)
        {
            background = parent.GetComponent<Graphic>();
            if (background != null) shownAlpha = background.color.a;

            return this;
        }

        public void Execute()
        {
            if (background == null) return;
            background.DOKill();
            background.DOFade(shownAlpha, 0.5f);
        }
    }
}
