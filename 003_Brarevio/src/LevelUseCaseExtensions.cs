/*
 * Gives level use cases the scene's cached LevelView and the level repository from the repository
 * singleton.
 */
using UnityEngine;

public static class LevelUseCaseExtensions
{
    private static LevelView levelView;
    public static LevelView GetView(this ILevelUseCase useCase)
    {
        // A destroyed view compares equal to null, so the view is looked up again.
        if (levelView == null)
        {
            levelView = GameObject.FindObjectOfType<LevelView>();
        }
        return levelView;
    }

    public static ILevelRepository GetLevelRepository(this ILevelUseCase useCase)
    {
        return SingletonMonoBehaviour<RepositoryHolder>.Instance.LevelRepository;
    }
}
