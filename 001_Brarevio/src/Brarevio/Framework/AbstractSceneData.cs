/*
 * Scene description for LoadSceneUseCase: scene name, a task awaited before activation, and an
 * after-load action.
 */
using UniRx.Async;
using System;

namespace Brarevio.Framework
{
    public abstract class AbstractSceneData
    {
        public abstract string SceneName { get; }
        public abstract UniTask BeforeSceneLoadingTask { get; }
        public abstract Action OnSceneLoadedAction { get; }
    }
}
