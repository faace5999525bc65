/*
 * Exposes the list of behaviours a view runs when its flag turns false.
 */
namespace Brarevio.Framework
{
    public interface IUnflaggedTransformExecutable
    {
        System.Collections.Generic.List<ITransformExecutable> UnflaggedBehaviours { get; }
    }
}
