/// <summary>
/// Text animations: none, scale, or slide in.
/// </summary>
public enum TextAnimationType
{
    None,
    Scale,
    SlideIn,
}
