// Replacement for DOTween's UI shortcuts (DG.Tweening, DOColor and DOFade on a UnityEngine.UI.Graphic), written for
// this project.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensionsUI
    {
        /// <summary>Tweens the graphic's colour, alpha included; the tween's target is the graphic.</summary>
        public static Tweener DOColor(this Graphic target, Color endValue, float duration) =>
            new ValueTweener<Color>(() => target.color, c => target.color = c, endValue, duration, (a, b) => a + b, Color.LerpUnclamped)
            {
                target = target
            };

        /// <summary>Tweens the alpha of the graphic's colour only; the tween's target is the graphic.</summary>
        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            ShortcutExtensions.FloatTween(target, () => target.color.a, a =>
            {
                var c = target.color;
                c.a = a;
                target.color = c;
            }, endValue, duration, false);
    }
}
