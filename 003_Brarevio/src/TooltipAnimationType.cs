/// <summary>
/// Tooltip animation placements: none, right top, or cursor.
/// </summary>
public enum TooltipAnimationType
{
    None,
    RightTop,
    Cursor,
}
