/*
 * Describes the level scene to LoadSceneUseCase: before activation a shield fades to black, and
 * once the scene has loaded a new shield fades back out while the level controller is created.
 */
using System;
using UniRx.Async;
using Brarevio.Framework;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.Example
{
    public class LevelSceneData : AbstractSceneData
    {
        public override string SceneName => "003_Level";
        public override UniTask BeforeSceneLoadingTask => GetBeforeSceneLoadingTask();
        public override Action OnSceneLoadedAction => async () =>
        {
            var flag = new BoolReactiveProperty();
            // With delay 0.5 and duration 0.5 the screen stays black for half a second and clears
            // about 1 s after this starts; the subscription below destroys the shield then,
            // without the lambda awaiting it.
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
            new GameObject("LevelController")
                .AddComponent<ExampleLevelController>()
                .Initialize();
        };

        /// <summary>
        /// Awaits the 0.5 s fade to black, then removes the shield; the scene activates only after
        /// this finishes.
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
