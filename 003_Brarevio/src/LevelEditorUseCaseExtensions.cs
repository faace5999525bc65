/*
 * Gives level-editor use cases the scene's cached editor view and the level-edit repository from
 * the repository singleton.
 */
using Brarevio.LevelEdit;
using UnityEngine;

public static class LevelEditorUseCaseExtensions
{
    private static LevelEditorView levelEditorView;
    public static LevelEditorView GetView(this ILevelEditorUseCase useCase)
    {
        // A destroyed view compares equal to null, so the view is searched for again.
        if (levelEditorView == null)
        {
            levelEditorView = GameObject.FindObjectOfType<LevelEditorView>();
        }
        return levelEditorView;
    }

    public static ILevelEditRepository GetLevelEditorRepository(this ILevelEditorUseCase useCase)
    {
        return SingletonMonoBehaviour<RepositoryHolder>.Instance.LevelEditRepository;
    }
}
