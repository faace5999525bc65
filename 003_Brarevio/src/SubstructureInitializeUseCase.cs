using UniRx;

/// <summary>
/// Shows the water that the graphics quality setting asks for, now and whenever the setting changes.
/// </summary>
public class SubstructureInitializeUseCase
{
    public void Initialize(SubStructureInitializer subStructure)
    {
        SingletonMonoBehaviour<OutGameSettingsVO>.Instance.graphicsQualityModeReactiveProperty
            .Subscribe(subStructure.UpdateWater)
            .AddTo(subStructure);
    }
}
