// Replacement for LapinerTools' Steam Workshop/leaderboard UI (SteamMainBase, the generic singleton base of its Steam controllers), written for this project.
using LapinerTools.Common;
using UnityEngine;

namespace LapinerTools.Steam
{
    /// <summary>
    /// One controller of each kind: Instance is the live one, found in the loaded objects or
    /// created on a GameObject of its own that survives scene loads.
    /// </summary>
    public abstract class SteamMainBase<T> : MonoBehaviour where T : SteamMainBase<T>
    {
        private static T instance;

        public static T Instance => SceneSingleton.FindOrCreate(ref instance);

        /// <summary>When set, the controller logs what it does.</summary>
        public bool IsDebugLogEnabled { get; set; }

        protected virtual void Awake()
        {
            if (instance == null)
            {
                instance = (T)this;
            }
        }

        protected void DebugLog(string message)
        {
            if (IsDebugLogEnabled)
            {
                Debug.Log(GetType().Name + ": " + message);
            }
        }

        /// <summary>The Steam API must be running; SteamManager starts it when asked.</summary>
        protected bool CheckSteamRunning(out string errorMessage)
        {
            if (SteamManager.Initialized)
            {
                errorMessage = null;
                return true;
            }
            errorMessage = "Steam is not initialized (SteamManager.Initialized is false).";
            return false;
        }
    }
}
