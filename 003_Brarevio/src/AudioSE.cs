/// <summary>
/// Rank sound effects, one for each rank from S down to D.
/// </summary>
public enum AudioSE
{
    RankS,
    RankA,
    RankB,
    RankC,
    RankD,
}
