namespace Brarevio.Framework
{
    /// <summary>
    /// Fades the parent's background graphic back to the alpha it had when this was initialized.
    /// </summary>
    public class DialogBackgroundFadeInBehaviour : AbstractBackgroundFadeBehaviour
    {
        protected override float Alpha => ShownAlpha;

        protected override float Duration => 0.5f;
    }
}
