namespace Brarevio.Framework
{
    /// <summary>
    /// A view whose behaviours follow a flag: initial, flagged and unflagged.
    /// </summary>
    public interface IFlaggableTransformBehaviourable
    {
    }
}
