/*
 * Describes the level-select scene to LoadSceneUseCase: a shield fades to black before activation,
 * and after loading a second shield fades out while a LevelSelectController is spawned.
 */
using System;
using UniRx.Async;
using Brarevio.Framework;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.Example
{
    public class LevelSelectSceneData : AbstractSceneData
    {
        public override string SceneName => "002_LevelSelect";
        public override UniTask BeforeSceneLoadingTask => GetBeforeSceneLoadingTask();
        public override Action OnSceneLoadedAction => async () =>
        {
            var flag = new BoolReactiveProperty();
            // Black is held for the 0.5 s delay, then fades out over 0.5 s, so the view clears
            // about 1 s after loading; the subscription destroys the shield on completion.
            var image = SingletonCanvas
                .Instance
                .AddFadeShield(
                    from: Color.black,
                    to: new Color(0, 0, 0, 0),
                    duration: 0.5f,
                    delay: 0.5f,
                    ease: DG.Tweening.Ease.InQuad,
                    callback: () => flag.Value = true);
            flag
                .Where(b => b)
                .Subscribe(_ => UnityEngine.Object.Destroy(image.gameObject));
            
            await Observable.NextFrame().First();
            // Initialize is called right after AddComponent, before the controller's Start runs,
            // so its auto-initialize fallback is skipped.
            new GameObject("LevelSelectController")
                .AddComponent<LevelSelectController>()
                .Initialize();
        };

        /// <summary>
        /// Runs before activation: the fade to black completes before the shield is destroyed.
        /// </summary>
        private async UniTask GetBeforeSceneLoadingTask()
        {
            var flag = new BoolReactiveProperty();
            var image = SingletonCanvas
                .Instance
                .AddFadeShield(
                    from: new Color(0, 0, 0, 0),
                    to: Color.black,
                    duration: 0.5f,
                    delay: 0f,
                    ease: DG.Tweening.Ease.OutQuad,
                    callback: () => flag.Value = true);
            await flag.Where(b => b).First();
            UnityEngine.Object.Destroy(image.gameObject);
        }
    }
}
