/*
 * Reactive stack of terrain tiles, backed by one ReactiveCollection handed out through
 * GetReactiveCollection.
 */
using UniRx;

public class EditableTerrainVOReactiveStack : AbstractReactiveStack<EditableTerrainVO>
{
    ReactiveCollection<EditableTerrainVO> reactiveStack = new ReactiveCollection<EditableTerrainVO>();

    public override ReactiveCollection<EditableTerrainVO> GetReactiveCollection()
    {
        return reactiveStack;
    }
}
