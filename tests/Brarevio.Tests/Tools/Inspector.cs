using System.Reflection;

namespace Brarevio.Tests.Tools
{
    /// <summary>Plays the editor's part for the developer tools: presses an inspector [Button] or [ContextMenu].</summary>
    internal static class Inspector
    {
        public static void Press(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
        }
    }
}
