/*
 * For the level view's lifetime, observes terrain views added with a hitbox; the handler body does
 * nothing.
 */
using UniRx;

public class InitializeCheckpointsSetterUseCase : ILevelUseCase
{
    public void Initialize()
    {
        var view = this.GetView();
        var r = this.GetLevelRepository();

        r.TerrainViewsVO
            .GetReactiveCollection()
            .ObserveAdd()
            .Where(v => v.Value.hitbox != null)
            .Subscribe(v =>
            {
            })
            .AddTo(view);
    }
}
