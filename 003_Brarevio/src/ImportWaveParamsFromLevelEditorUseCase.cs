/// <summary>
/// A level use case whose Initialize performs no work.
/// </summary>
public class ImportWaveParamsFromLevelEditorUseCase : ILevelUseCase
{
    public void Initialize()
    {
    }
}
