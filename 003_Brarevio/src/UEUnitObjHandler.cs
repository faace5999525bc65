/*
 * Holds a path, a file extension and a parser that reads the number after the last '-' in a file
 * name.
 */
using System.IO;
using UnityEngine;
using System.Linq;

public static class UEUnitObjHandler
{
    private static string tmpSteamAppDirPath = "C:\\Program Files(x86)\\Steam\\steamapps\\common\\KiritanVSKanitan";
    private static string objExtension = ".obj";

    /// <summary>
    /// "Part-3" gives 3, a name with no '-' is parsed whole, and a part that is not a number logs a
    /// warning and gives 0.
    /// </summary>
    private static System.Func<string, int> ExtractPartNumber = fileName =>
    {
        var lastPart = fileName.Split('-').ToList().Last();
        int result = 0;
        try
        {
            result = int.Parse(lastPart);
        }
        catch
        {
            Debug.LogWarning("Invalid File Name");
        }
        return result;
    };
}
