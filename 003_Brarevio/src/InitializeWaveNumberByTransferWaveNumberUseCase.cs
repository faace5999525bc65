/// <summary>
/// Starts an editor test-play at the wave the editor was showing.
/// </summary>
public static class InitializeWaveNumberByTransferWaveNumberUseCase
{
    public static void Execute(LevelDataVO levelDataVO, LevelEditTransferer levelEditTransferer)
    {
        if (levelEditTransferer == null) return;
        levelDataVO.waveNumber.Value = levelEditTransferer.GetWaveNumber();
    }
}
