/// <summary>
/// A value object that holds one piece of a scene's state.
/// </summary>
public interface IVO
{
}
