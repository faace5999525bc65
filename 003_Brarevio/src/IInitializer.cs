/// <summary>
/// Contract for anything with a single Initialize step.
/// </summary>
public interface IInitializer
{
    void Initialize();
}
