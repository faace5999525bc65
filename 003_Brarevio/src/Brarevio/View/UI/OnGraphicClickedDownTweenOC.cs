/*
 * Watches the MouseDowned flag on the sibling view model. Each time the flag becomes true, it
 * bounces the target graphic 7.5 units down and back, then puts it back at its original local
 * position.
 */
using DG.Tweening;
using DalriVia.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.View.UI {
    /// <summary>
    /// GraphicのPointerDown時、少しバウンドする演出
    /// </summary>
    [RequireComponent(typeof(DeprecatedGraphicViewModel))]
    public class OnGraphicClickedDownTweenOC : MonoBehaviour {
        [SerializeField] Graphic target;
        DeprecatedGraphicViewModel viewModel;

        void Start() {
            this.viewModel = base.GetComponent<DeprecatedGraphicViewModel>();
            // Where(b => b) drops false values, so releasing the pointer plays nothing. AddTo ends
            // the subscription together with this component.
            this.viewModel.GetFlagOrInitialize(GraphicViewState.MouseDowned).Where(b => b)
                .Subscribe(_ => {
                    var tra = target.transform;
                    // Completing the previous tween first keeps fast repeated presses from
                    // shifting the resting position downward.
                    tra.DOKill(true);
                    var iniPos = tra.localPosition;
                    tra.DOLocalMoveY(iniPos.y - 7.5F, 0.1F).SetLoops(2, LoopType.Yoyo)
                        .OnComplete(() => tra.localPosition = iniPos);
                })
                .AddTo(this);
        }
    }
}
