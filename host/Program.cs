// The start: plays Unity's part and no more. It creates the first scene's object (SceneInitializer, or
// TemporarySceneInitializerForVoxelEdit with the argument "voxel") and runs frames until Application.Quit or a frame limit.
using System;
using System.Linq;
using UnityEngine;

namespace Brarevio.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var typeName = args.Contains("voxel") ? "TemporarySceneInitializerForVoxelEdit" : "SceneInitializer";
            var limitArg = args.FirstOrDefault(a => a.StartsWith("--frames="));
            var frameLimit = limitArg != null ? int.Parse(limitArg.Substring("--frames=".Length)) : 600;

            var type = Type.GetType(typeName + ", Assembly-CSharp");
            if (type == null)
            {
                Console.Error.WriteLine(typeName + " is not in the build yet.");
                return 1;
            }

            EngineLoop.Reset();
            new GameObject(typeName).AddComponent(type);
            for (var frame = 0; frame < frameLimit && !Application.HasQuit; frame++)
            {
                EngineLoop.RunFrame();
            }
            return 0;
        }
    }
}
