/*
 * Contracts for exposing an observable bool flag and the list of behaviours run when it turns
 * true.
 */
using UniRx;

namespace Brarevio.Framework
{
    public interface IFlaggable
    {
        BoolReactiveProperty IsFlagged { get; }
    }

    public interface IFlaggedTransformExecutable
    {
        System.Collections.Generic.List<ITransformExecutable> FlaggedBehaviours { get; }
    }
}
