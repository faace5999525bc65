using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx.Async;

namespace Brarevio.Framework
{
    /// <summary>
    /// Loads one scene at a time; calls made during a load are dropped.
    /// </summary>
    public static class LoadSceneUseCase
    {
        private static bool isLoading = false;

        public static async void Execute(AbstractSceneData s)
        {
            if (isLoading)
            {
                return;
            }
            isLoading = true;

            var op = SceneManager.LoadSceneAsync(s.SceneName);
            // Holds activation while the fade-out runs.
            op.allowSceneActivation = false;
            await s.BeforeSceneLoadingTask;
            op.allowSceneActivation = true;
            // Clearing the flag before the loaded action lets a new load start right away.
            isLoading = false;

            // May run before the new scene is active, since activation happens later.
            s.OnSceneLoadedAction();
        }
    }
}
