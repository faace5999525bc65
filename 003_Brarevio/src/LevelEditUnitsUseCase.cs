/*
 * Flags each unit taken out of the editor's unit collection through isRemoved; additions trigger
 * nothing. Both subscriptions end with the view.
 */
using UniRx;

public class LevelEditUnitsUseCase : ILevelEditorUseCase
{
    public void Initialize()
    {
        var repo = this.GetLevelEditorRepository();
        
        repo.UnitVOs.ObserveAdd().Subscribe(vo =>
        {
            
        }).AddTo(this.GetView());
        
        repo.UnitVOs.ObserveRemove().Subscribe(vo =>
        {
            vo.Value.isRemoved.Value = true;
        }).AddTo(this.GetView());
    }
}
