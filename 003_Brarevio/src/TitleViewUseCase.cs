/// <summary>
/// Makes the title view.
/// </summary>
public class TitleViewUseCase
{
    public TitleView Initialize()
    {
        return SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<TitleView>(MyPrefabType.TitleView);
    }
}
