/// <summary>
/// Level ranks, with NotYet at 0 and then D up to S, so a higher rank has a larger value.
/// </summary>
public enum LevelRank
{
    NotYet,
    D, C, B, A, S,
}
