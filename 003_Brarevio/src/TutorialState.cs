/// <summary>
/// Tutorial steps in order: place a unit, start a wave and wait for it to finish, done twice.
/// </summary>
public enum TutorialState
{
    None,
    ToUnitPlace1,
    ToWaveStart1,
    ToWaitWaveFinish1,
    ToUnitPlace2,
    ToWaveStart2,
    ToWaitWaveFinish2
}
