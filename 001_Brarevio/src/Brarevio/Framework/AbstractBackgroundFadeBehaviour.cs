using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.Framework
{
    /// <summary>
    /// Fades the parent's background graphic to the subclass's alpha; with no duration it is set at once.
    /// </summary>
    public abstract class AbstractBackgroundFadeBehaviour : ITransformExecutable
    {
        private Graphic background;

        /// <summary>
        /// The background's alpha when this was initialized, which is how it looks when shown.
        /// </summary>
        protected float ShownAlpha { get; private set; }

        protected abstract float Alpha { get; }

        protected abstract float Duration { get; }

        public ITransformExecutable Initialize(Transform parent)
        {
            background = parent.GetComponent<Graphic>();
            if (background != null) ShownAlpha = background.color.a;

            return this;
        }

        public void Execute()
        {
            if (background == null) return;
            background.DOKill();
            if (0 < Duration)
            {
                background.DOFade(Alpha, Duration);
                return;
            }
            var c = background.color;
            c.a = Alpha;
            background.color = c;
        }
    }
}
