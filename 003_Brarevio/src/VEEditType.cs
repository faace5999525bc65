/// <summary>
/// Edit scope: all, or a single part.
/// </summary>
public enum VEEditType
{
    All, Part
}
