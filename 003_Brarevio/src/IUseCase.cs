/// <summary>
/// A use case; it can reach the common repository.
/// </summary>
public interface IUseCase
{
}
