/// <summary>
/// Holds a wave number (default 0), a game mode (default LevelEditChallenge) and an edit name as
/// public fields, also reachable through plain getters and setters.
/// </summary>
public class LevelEditTransferer
{
    public int waveNumber = 0;
    
    public int GetWaveNumber()
    {
        return waveNumber;
    }
    
    public void SetWaveNumber(int waveNumber)
    {
        this.waveNumber = waveNumber;
    }

    public GameMode gameMode = GameMode.LevelEditChallenge;
    public GameMode GetGameMode()
    {
        return gameMode;
    }

    public void SetGameMode(GameMode gameMode)
    {
        this.gameMode = gameMode;
    }

    public string editName = "";
}
