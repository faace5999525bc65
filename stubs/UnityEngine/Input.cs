// Stand-in for Unity's UnityEngine.Input, written for this project. The host and the tests set the state through
// the stand-in-only members (SetKey, SetMouseButton, SetAxis, mousePosition's setter); the game reads it as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static bool anyKey => held.Count > 0;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => up.Contains(KeyCode.Mouse0 + button);

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;

        /// <summary>Stand-in only: presses (true) or releases (false) a key for the coming frame.</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && held.Add(key)) down.Add(key);
            if (!pressed && held.Remove(key)) up.Add(key);
        }

        /// <summary>Stand-in only: presses or releases a mouse button (0 left, 1 right, 2 middle).</summary>
        public static void SetMouseButton(int button, bool pressed) => SetKey(KeyCode.Mouse0 + button, pressed);

        /// <summary>The down and up edges last one frame.</summary>
        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void ResetState()
        {
            held.Clear();
            EndFrame();
            axes.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public enum KeyCode
    {
        Escape = 27,
        Space = 32,
        Alpha1 = 49, Alpha2 = 50, Alpha3 = 51,
        G = 103,
        R = 114, T = 116,
        RightAlt = 307, LeftAlt = 308,
        Mouse0 = 323
    }
}
