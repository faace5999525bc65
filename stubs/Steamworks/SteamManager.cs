// Stand-in for Steamworks.NET's SteamManager script (the MonoBehaviour that starts, pumps and shuts down the Steam API), written for this project.
using Steamworks;
using UnityEngine;

/// <summary>
/// One per process, kept across scene loads. Awake starts the Steam API (the stand-in's Init
/// always succeeds), Update runs the callbacks, OnDestroy shuts the API down. Reading
/// <see cref="Initialized"/> when there is no live SteamManager creates one first, so code that
/// only asks the question still finds Steam running.
/// </summary>
[DisallowMultipleComponent]
public class SteamManager : MonoBehaviour
{
    private static SteamManager instance;

    private bool initialized;

    /// <summary>True once the live SteamManager has started the Steam API.</summary>
    public static bool Initialized
    {
        get
        {
            SteamManager manager = Instance;
            return manager != null && manager.initialized;
        }
    }

    /// <summary>The live SteamManager, created (with its own GameObject) when there is none.</summary>
    private static SteamManager Instance
    {
        get
        {
            // Unity's == : a destroyed manager (e.g. after EngineLoop.Reset) counts as none.
            if (instance != null)
            {
                return instance;
            }
            SteamManager created = new GameObject("SteamManager").AddComponent<SteamManager>();
            return instance != null ? instance : created;
        }
    }

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            // A second manager is not needed: the first one keeps running Steam.
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        initialized = SteamAPI.Init();
        if (!initialized)
        {
            Debug.LogError("[Steamworks.NET] SteamAPI.Init() failed.");
        }
    }

    private void Update()
    {
        if (initialized)
        {
            SteamAPI.RunCallbacks();
        }
    }

    private void OnDestroy()
    {
        // Compared by reference: this object may already count as destroyed here.
        if (!ReferenceEquals(instance, this))
        {
            return;
        }
        instance = null;
        if (initialized)
        {
            initialized = false;
            SteamAPI.Shutdown();
        }
    }
}
