/// <summary>
/// A view of level select.
/// </summary>
public interface ILevelSelectView : IView
{
}
