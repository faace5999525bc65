/// <summary>
/// UI kinds for wave start, clear, fail, perfect, Steam stats not loaded, and workshop upload.
/// </summary>
public enum UIType
{
    WaveStart,LevelClear,LevelFail,SteamStatsNotLoaded,SteamworkshopUploader,LevelPerfect,
}
