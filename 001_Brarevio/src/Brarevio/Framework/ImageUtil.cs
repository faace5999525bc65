/*
 * Loads a PNG file from disk into a Texture2D, sizing the texture from the header bytes and then
 * letting LoadImage decode the whole file.
 */
using UnityEngine;
using System.IO;

namespace Brarevio.Framework
{
    public static class ImageUtil
    {
        // Pngを扱う
        public static Texture2D ImportTexture(string path, TextureFormat textureFormat = TextureFormat.RGBA32, bool isMipMapChain = false)
        {
            byte[] readBinary = ReadPngFile(path);
            // A PNG starts with an 8-byte signature plus the IHDR length and type, so width begins
            // at byte 16 as a big-endian 32-bit value: bytes 00 00 01 00 give 256, and height
            // follows.
            int pos = 16;

            int width = 0;
            for (int i = 0; i < 4; i++)
            {
                width = width * 256 + readBinary[pos++];
            }

            int height = 0;
            for (int i = 0; i < 4; i++)
            {
                height = height * 256 + readBinary[pos++];
            }
            Texture2D texture = new Texture2D(width, height, textureFormat, isMipMapChain);
            texture.LoadImage(readBinary);
            return texture;
        }
        private static byte[] ReadPngFile(string path)
        {
            BinaryReader rBinary = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read));
            byte[] bytes = rBinary.ReadBytes((int)rBinary.BaseStream.Length);
            rBinary.Close();
            return bytes;
        }
    }
}
