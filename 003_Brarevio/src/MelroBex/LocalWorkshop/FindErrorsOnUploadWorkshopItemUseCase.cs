/*
 * Checks a workshop item folder before upload and returns user-facing messages, the level data
 * check first and then the screenshot check. An empty list means both LevelData.txt and icon.png
 * exist.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace MelroBex.LocalWorkshop
{
    internal class FindErrorsOnUploadWorkshopItemUseCase
    {
        internal static List<string> Execute(string itemDir)
        {
            var errors = new List<string>();
            errors.Add(FindLevelDataError(itemDir));
            errors.Add(FindScreenshotError(itemDir));
            // Each check returns an empty string when it passes, and those strings are dropped
            // here.
            return errors.Where(s=>s!="").ToList();
        }

        private static string FindLevelDataError(string itemDir)
        {
            var levelDataFile = new FileInfo(itemDir + "/LevelData.txt");
            if(!levelDataFile.Exists)
            {
                return "ステージを セーブしてください";
            }
            return "";
        }

        private static string FindScreenshotError(string itemDir)
        {
            var file = new FileInfo(itemDir + "/icon.png");
            if(!file.Exists)
            {
                return "スクリーンショットを さつえいしてください";
            }
            return "";
        }
    }
}
