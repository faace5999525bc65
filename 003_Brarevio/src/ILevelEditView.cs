/// <summary>
/// A view of the level editor.
/// </summary>
public interface ILevelEditView : IView
{
}
