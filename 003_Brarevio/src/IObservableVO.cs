/// <summary>
/// A value object whose state can be observed.
/// </summary>
public interface IObservableVO
{
}
