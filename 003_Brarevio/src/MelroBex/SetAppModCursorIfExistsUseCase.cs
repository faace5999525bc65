/*
 * Replaces the system cursor with Cursor.png from the Mod/Cursor folder when that file exists,
 * creating both folders if they are missing. The texture uses point filtering, so pixels are not
 * smoothed. It is set as a software cursor with its hotspot at the top-left, since default gives
 * Vector2 zero.
 */
using System.IO;
using System.Linq;
using Brarevio.Framework;
using UnityEngine;

namespace MelroBex
{
    public class SetAppModCursorIfExistsUseCase
    {
        private static readonly string cursorFileName = "Cursor.png";

        public void Execute()
        {
            var appModsDir = new GetAppModDirectoryOrCreateUseCase().Execute();
            var modCursorDir = $@"{appModsDir}/Cursor";

            if (!Directory.Exists(modCursorDir))
                Directory.CreateDirectory(modCursorDir);

            var files = Directory.GetFiles(modCursorDir);
            // The name match is exact and case-sensitive, so cursor.png is not picked up. With no
            // match, the system cursor is left unchanged.
            var filtered = files.Where(f => Path.GetFileName(f) == cursorFileName);
            var cursorFilePath = filtered.FirstOrDefault();

            if (cursorFilePath != null)
            {
                var tex = ImageUtil.ImportTexture(cursorFilePath, TextureFormat.RGBA32, false);
                tex.filterMode = FilterMode.Point;
                Cursor.SetCursor(tex, default, CursorMode.ForceSoftware);
                Debug.Log("Updated Modded Cursor");
                return;
            }

            Debug.Log("Using default cursor: Not found modded cursor");
        }
    }
}
