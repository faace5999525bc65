// The start: plays Unity's part and no more. It creates the first scene's objects (the loading view and SceneInitializer;
// TemporarySceneInitializerForVoxelEdit with the argument "voxel"; the unit showcase with "showcase") and runs frames
// until Application.Quit or a frame limit.
using System.Linq;
using MelroBex.View;
using UnityEngine;

namespace Brarevio.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var limitArg = args.FirstOrDefault(a => a.StartsWith("--frames="));
            var frameLimit = limitArg != null ? int.Parse(limitArg.Substring("--frames=".Length)) : 600;

            EngineLoop.Reset();
            OpenFirstScene(args);
            for (var frame = 0; frame < frameLimit && !Application.HasQuit; frame++)
            {
                EngineLoop.RunFrame();
            }
            return 0;
        }

        /// <summary>Creates the first scene's objects that the arguments choose.</summary>
        public static void OpenFirstScene(string[] args)
        {
            if (args.Contains("voxel"))
            {
                new GameObject(nameof(TemporarySceneInitializerForVoxelEdit)).AddComponent<TemporarySceneInitializerForVoxelEdit>();
            }
            else if (args.Contains("showcase"))
            {
                Object.Instantiate(Resources.Load<UnitIntroductionView>("Prefab/UnitIntroductionView"));
            }
            else
            {
                Object.Instantiate(Resources.Load<NowLoadingView>("Prefab/Title/NowLoadingView"));
                new GameObject(nameof(SceneInitializer)).AddComponent<SceneInitializer>();
            }
        }
    }
}
