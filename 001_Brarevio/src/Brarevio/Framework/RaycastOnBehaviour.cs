namespace Brarevio.Framework
{
    /// <summary>
    /// Lets every graphic under the parent take raycasts.
    /// </summary>
    public class RaycastOnBehaviour : AbstractRaycastBehaviour
    {
        protected override bool IsRaycastTarget => true;
    }
}
