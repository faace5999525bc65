/// <summary>
/// Language choices JP, EN, SCH and KR, valued 0 to 3 in that order.
/// </summary>
public enum Language
{
    JP,EN,SCH,KR
}
