namespace MelroBex.View
{
    /// <summary>
    /// Kinds of showable view: normal, or a wave dialog.
    /// </summary>
    public enum ShowableType
    {
        Normal,
        WaveDialog,
    }
}
