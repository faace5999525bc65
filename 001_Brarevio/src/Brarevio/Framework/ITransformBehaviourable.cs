/*
 * Contract for components that set themselves up through a parameterless Initialize call.
 */
namespace Brarevio.Framework
{
    public interface ITransformBehaviourable
    {
        void Initialize();
    }
}
