/*
 * Keeps the Steam user data folder and the game's install folder in static fields and builds
 * per-purpose subfolder paths from them. Initialize fills both paths from Steam, and IsInitialized
 * reports when both are non-empty. GetDirectory maps a DataDirectory value to a subfolder,
 * creating it on disk before returning the path.
 */
using Steamworks;
using UnityEngine;
using System.IO;

public class MySteamUtil
{
    /// <summary>
    /// The first five names live under the user data folder; the two UnitParts paths live under the
    /// install folder.
    /// </summary>
    private static string LOCAL_SAVE_DATA_DIRECTORY = "LevelEditLocal";
    private static string TEMPORARY_SAVE_DATA_DIRECTORY = "LevelEditTmp";
    private static string SETTINGS_DIRECTORY = "Settings";
    private static string VOXEL_EDIT_DIRECTORY = "VoxelEdit";
    private static string COLOR_PALETTE_DIRECTORY = "ColorPalette";

    private static string VOXEL_UNIT_DEFAULT = "Resources/UnitParts";
    private static string VOXEL_UNIT_MODS = "Mods/UnitParts";

    public static string steamDataFolderPath = "";
    public static string steamAppFolderPath = "";

    public static bool IsInitialized()
    {
        // Both paths are empty until Initialize fills them, so this stays false before then.
        return 0 < steamDataFolderPath.Length && 0 < steamAppFolderPath.Length;
    }

    public static void Initialize()
    {
        // Both calls write into a buffer of at most 1024 characters, so deep folder paths come
        // back whole.
        SteamUser.GetUserDataFolder(out steamDataFolderPath, 1024);
        SteamApps.GetAppInstallDir(new AppId_t(947430), out steamAppFolderPath, 1024);
    }

    private static void CreateIfNotExists(string path)
    {
        DirectoryInfo info = new DirectoryInfo(path);

        // Failures are logged rather than thrown, so GetDirectory still returns the path even if
        // it could not be created.
        try
        {
            if (!info.Exists)
            {
                info.Create();
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("Directory create failed: " + path + "\n" + e);
        }
    }

    public static string GetDirectory(DataDirectory dataDirectory)
    {
        string directoryPath = "";

        // Example: with a user data folder of U, Local gives U/LevelEditLocal; before Initialize
        // the paths start with a bare slash, such as /LevelEditLocal.
        string localPath = steamDataFolderPath + "/";
        string appInstallPath = steamAppFolderPath + "/";

        switch(dataDirectory)
        {
            case DataDirectory.Local:
            directoryPath = localPath + LOCAL_SAVE_DATA_DIRECTORY;
            break;

            case DataDirectory.Temporary:
            directoryPath = localPath + TEMPORARY_SAVE_DATA_DIRECTORY;
            break;

            case DataDirectory.Settings:
            directoryPath = localPath + SETTINGS_DIRECTORY;
            break;

            case DataDirectory.VoxelEdit:
            directoryPath = localPath + VOXEL_EDIT_DIRECTORY;
            break;
            
            case DataDirectory.ColorPalette:
            directoryPath = localPath + COLOR_PALETTE_DIRECTORY;
            break;
            
            case DataDirectory.UnitVoxelDefault:
            directoryPath = appInstallPath + VOXEL_UNIT_DEFAULT;
            break;
            
            case DataDirectory.UnitVoxelMods:
            directoryPath = appInstallPath + VOXEL_UNIT_MODS;
            break;

            // An unknown value leaves directoryPath empty.
            default:
            Debug.LogError("Unexpected Case");
            break;
        }

        CreateIfNotExists(directoryPath);

        return directoryPath;
    }
}
