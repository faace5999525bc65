// Replacement for LapinerTools' Steam Workshop/leaderboard UI (how its singletons are found or made), written for this project.
using UnityEngine;

namespace LapinerTools.Common
{
    /// <summary>
    /// The asset's Instance properties: the one already known, else one found in the loaded
    /// objects, else a new GameObject carrying the component, kept across scene loads.
    /// </summary>
    internal static class SceneSingleton
    {
        internal static T FindOrCreate<T>(ref T known) where T : MonoBehaviour
        {
            // Unity's == : a destroyed one counts as missing.
            if (known != null)
            {
                return known;
            }
            T found = Object.FindObjectOfType<T>();
            if (found != null)
            {
                known = found;
                return found;
            }
            var gameObject = new GameObject(typeof(T).Name);
            Object.DontDestroyOnLoad(gameObject);
            T created = gameObject.AddComponent<T>();
            known = created;
            return created;
        }
    }
}
