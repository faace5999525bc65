/*
 * Loads a scene in one guarded sequence: loading starts with activation held, the scene's pre-load
 * task runs, activation is released, and the after-load action runs once loading is done; calls
 * made meanwhile are ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx.Async;

namespace Brarevio.Framework
{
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
            op.allowSceneActivation = false;
            await s.BeforeSceneLoadingTask;
            op.allowSceneActivation = true;
            await UniTask.WaitUntil(() => op.isDone);
            isLoading = false;

            s.OnSceneLoadedAction();
        }
    }
}
