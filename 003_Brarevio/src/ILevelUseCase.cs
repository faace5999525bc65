/// <summary>
/// A use case of a played level; it reaches the level view and repository, and the common repository.
/// </summary>
public interface ILevelUseCase : IUseCase
{
}
