/// <summary>
/// A view of a played level.
/// </summary>
public interface ILevelView : IView
{
}
