/*
 * When the graphic is clicked, moves its transform 7.5 units down and back over two 0.1-second
 * yoyo legs, then snaps it to the local position it started from.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.View.UI {
    /// <summary>
    /// OCOTweenのタップされたとき下にぴょこんとなる演出
    /// Graphicにつける
    /// </summary>
    public class DeprecatedOnGraphicClickedDownTweenOC : GraphicClickedBehaviour {
        protected override void OnClicked() {
            var tra = graphic.transform;
            // Completing any bounce still running first means iniPos is the resting spot, not a
            // point halfway down.
            tra.DOKill(true);
            var iniPos = tra.localPosition;
            tra.DOLocalMoveY(iniPos.y - 7.5F, 0.1F).SetLoops(2, LoopType.Yoyo)
                .OnComplete(() => tra.localPosition = iniPos);
        }
    }
}
