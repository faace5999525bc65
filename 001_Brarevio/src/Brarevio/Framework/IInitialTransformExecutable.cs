/*
 * Exposes the list of behaviours a view runs once at start-up.
 */
namespace Brarevio.Framework
{
    public interface IInitialTransformExecutable
    {
        System.Collections.Generic.List<ITransformExecutable> InitialBehaviours { get; }
    }
}
