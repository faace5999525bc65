using UniRx;

/// <summary>
/// The unit cursor shows the selected unit with its attack range where it would be placed, and only
/// while a placement is possible.
/// </summary>
public class UnitCursorUseCase
{
    public void Initialize(UnitCursorView view, UnitCursorVO unitCursorVO, UnitSelecterVO unitSelecterVO)
    {
        unitCursorVO.position.onReactiveVector3ValueChanged = () => view.transform.position = unitCursorVO.position.GetVector();
        unitSelecterVO.currentType
            .Subscribe(t => view.SetModel(t, true))
            .AddTo(view);
        unitCursorVO.isActive
            .Subscribe(view.gameObject.SetActive)
            .AddTo(view);
    }
}
