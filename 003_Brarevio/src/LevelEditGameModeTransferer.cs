/// <summary>
/// Carries a game mode, which is LevelEditChallenge unless changed.
/// </summary>
public class LevelEditGameModeTransferer
{
    public GameMode gameMode = GameMode.LevelEditChallenge;
}
