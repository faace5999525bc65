/// <summary>
/// Workshop item tags; the level upload adds Levels.ToString() as one of its tags.
/// </summary>
public enum MySteamWorkshopItemTag
{
    Levels,
    Models,
    Placements,
}
