/// <summary>
/// Graphics quality levels: low, medium and high.
/// </summary>
public enum MyGraphicsQuality
{
    Low,Medium,High
}
