namespace Brarevio.Framework
{
    /// <summary>
    /// Fades the parent's background graphic out, as quickly as the dialog closes.
    /// </summary>
    public class DialogBackgroundFadeOutBehaviour : AbstractBackgroundFadeBehaviour
    {
        protected override float Alpha => 0f;

        protected override float Duration => 0.35f;
    }
}
