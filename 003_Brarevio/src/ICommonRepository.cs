/// <summary>
/// Repository contract exposing out-game settings, the game data manager and Steam user stats.
/// </summary>
public interface ICommonRepository : IRepository
{
    OutGameSettingsVO OutGameSettingsVO { get; }
    GameDataManager GameDataManager { get; set; }
    MySteamUserStatVO MySteamUserStat { get; set; }
}
