/// <summary>
/// A use case of the level editor; it reaches the editor view and repository, and the common repository.
/// </summary>
public interface ILevelEditorUseCase : IUseCase
{
}
