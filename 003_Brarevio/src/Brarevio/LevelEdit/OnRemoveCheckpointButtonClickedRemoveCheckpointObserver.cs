/*
 * When the button is clicked, it removes the last checkpoint. Nothing happens when there are none.
 */
using DalriVia.View;
using UniRx;
using System.Linq;

namespace Brarevio.LevelEdit
{
    class OnRemoveCheckpointButtonClickedRemoveCheckpointObserver
    {
        internal static void Observe(DeprecatedGraphicViewModel button, CheckpointEditReactiveStack checkpointVOs)
        {
            button.GetFlagOrInitialize(GraphicViewState.MouseClicked)
                .Where(b => b)
                .Where(_ => (0 < checkpointVOs.GetReactiveCollection().Count))
                .Subscribe(_ =>
                {
                    // The most recently added checkpoint is the one removed.
                    checkpointVOs.GetReactiveCollection().Remove(checkpointVOs.GetReactiveCollection().Last());
                }).AddTo(button);
        }
    }
}
