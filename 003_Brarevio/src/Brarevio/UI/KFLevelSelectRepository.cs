/*
 * Wraps the level select state in a subscribable reactive property.
 */
using UniRx;

namespace Brarevio.UI
{
    internal class KFLevelSelectRepository
    {
        public ReactiveProperty<KFLevelSelectState> state = new ReactiveProperty<KFLevelSelectState>();
    }
}
