/// <summary>
/// A controller that builds a scene and wires its use cases.
/// </summary>
public interface IController
{
}
