namespace Brarevio.Framework
{
    /// <summary>
    /// Makes the parent's background graphic transparent at once.
    /// </summary>
    public class FadeOutImmediatelyBehaviour : AbstractBackgroundFadeBehaviour
    {
        protected override float Alpha => 0f;

        protected override float Duration => 0f;
    }
}
