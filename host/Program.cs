// The start: plays Unity's part and no more. It creates the first scene's object (SceneInitializer, or
// TemporarySceneInitializerForVoxelEdit with the argument "voxel") and runs frames until Application.Quit or a frame limit.
using System.Linq;
using UnityEngine;

namespace Brarevio.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var type = args.Contains("voxel") ? typeof(TemporarySceneInitializerForVoxelEdit) : typeof(SceneInitializer);
            var limitArg = args.FirstOrDefault(a => a.StartsWith("--frames="));
            var frameLimit = limitArg != null ? int.Parse(limitArg.Substring("--frames=".Length)) : 600;

            EngineLoop.Reset();
            new GameObject(type.Name).AddComponent(type);
            for (var frame = 0; frame < frameLimit && !Application.HasQuit; frame++)
            {
                EngineLoop.RunFrame();
            }
            return 0;
        }
    }
}
