using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.Framework
{
    /// <summary>
    /// Fades the parent's background graphic out, as quickly as the dialog closes.
    /// </summary>
    public class DialogBackgroundFadeOutBehaviour : ITransformExecutable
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
            background.DOFade(0f, 0.35f);
        }
    }
}
