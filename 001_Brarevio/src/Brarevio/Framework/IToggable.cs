/*
 * Exposes a Subject that pushes bool toggle values to its subscribers.
 */
using UniRx;

namespace Brarevio.Framework
{
    public interface IToggable
    {
        Subject<bool> ToggleSubject { get; }
    }
}
