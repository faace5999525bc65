/*
 * Returns the Mod folder under Unity's persistentDataPath, creating it first when it is missing.
 * Callers can therefore read or create entries in it without checking that it exists.
 */
using System.IO;
using UnityEngine;

namespace MelroBex
{
    internal class GetAppModDirectoryOrCreateUseCase
    {
        public string Execute()
        {
            var appDataDir = Application.persistentDataPath;
            var appModDir = $@"{appDataDir}/Mod";

            if (!Directory.Exists(appModDir))
                Directory.CreateDirectory(appModDir);

            return appModDir;
        }
    }
}
