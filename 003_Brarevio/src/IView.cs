/// <summary>
/// A view: a component that shows state and raises the player's input.
/// </summary>
public interface IView
{
}
