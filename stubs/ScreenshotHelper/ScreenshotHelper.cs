// Replacement for the Screenshot Helper asset (ScreenshotHelper, FilePathName), written for this project. The capture
// hands over a blank texture of the size asked for at the end of the frame; saving writes it as a blank PNG file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class ScreenshotHelper
{
    static readonly List<(Vector2 size, Action<Texture2D> callback)> pending = new List<(Vector2, Action<Texture2D>)>();

    static ScreenshotHelper()
    {
        EngineLoop.EndOfFrame += Capture;
        EngineLoop.Resetting += pending.Clear;
    }

    /// <summary>Captures the area of the given size around the screen position; the callback gets the texture at the end of the frame.</summary>
    public static void iCapture(Vector2 screenPosition, Vector2 imageSize, Action<Texture2D> onCaptured) =>
        pending.Add((imageSize, onCaptured));

    static void Capture()
    {
        var now = pending.ToList();
        pending.Clear();
        foreach (var (size, callback) in now)
        {
            var texture = new Texture2D(Math.Max(1, (int) size.x), Math.Max(1, (int) size.y)) { name = "Screenshot" };
            try
            {
                callback?.Invoke(texture);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}

public class FilePathName
{
    public enum SaveFormat
    {
        PNG
    }

    /// <summary>Writes the texture as PNG to the full path (its folder is made if missing) and returns that path.</summary>
    public string SaveTextureAs(Texture2D texture, SaveFormat format, string fullPath)
    {
        var directory = Path.GetDirectoryName(Path.GetFullPath(fullPath));
        if (!string.IsNullOrEmpty(directory)) Directory.CreateDirectory(directory);
        File.WriteAllBytes(fullPath, texture.EncodeToPNG());
        return fullPath;
    }
}
