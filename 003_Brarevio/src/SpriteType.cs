/// <summary>
/// Sprite keys for the start, ranking and info buttons and for three icons.
/// </summary>
public enum SpriteType
{
    StartButton, RankingButton, InfoButton,
    KiritanIcon, ZukoIcon,ItakoIcon
}
