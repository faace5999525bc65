/// <summary>
/// Brush actions: attach, erase, or paint.
/// </summary>
public enum VEBrushType
{
    Attach,Erase,Paint
}
