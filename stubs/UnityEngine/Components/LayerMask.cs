// Stand-in for Unity's LayerMask, written for this project. The layer names are Unity's built-in ones plus this
// project's own (its layer settings), from user layer 8 on, in the order of the game's LayerName enum.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] names = new string[32];

        static LayerMask()
        {
            names[0] = "Default";
            names[1] = "TransparentFX";
            names[2] = "Ignore Raycast";
            names[4] = "Water";
            names[5] = "UI";
            var project = new[] { "Obstacle", "InputAccepter", "Unit", "UnplacebleObstacle", "BottomCollider" };
            for (var i = 0; i < project.Length; i++) names[8 + i] = project[i];
        }

        int mask;

        public static implicit operator int(LayerMask mask) => mask.mask;

        public static implicit operator LayerMask(int intVal) => new LayerMask { mask = intVal };

        /// <summary>The layer number of a name, or -1 if no layer has it.</summary>
        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);

        /// <summary>The mask with the bits of the named layers set; unknown names add nothing.</summary>
        public static int GetMask(params string[] layerNames)
        {
            if (layerNames == null) throw new ArgumentNullException(nameof(layerNames));
            var result = 0;
            foreach (var n in layerNames)
            {
                var layer = NameToLayer(n);
                if (layer != -1) result |= 1 << layer;
            }
            return result;
        }
    }
}
