namespace Brarevio.Framework
{
    /// <summary>
    /// Stops every graphic under the parent from taking raycasts.
    /// </summary>
    public class RaycastOffBehaviour : AbstractRaycastBehaviour
    {
        protected override bool IsRaycastTarget => false;
    }
}
