// Stand-in for Unity's Texture2D members (LoadImage, ReadPixels, Apply, EncodeToPNG), Sprite.Create, TextureFormat
// and TextAsset's text, written for this project. Pixels are blank; EncodeToPNG writes a valid PNG of the texture's size.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        BGRA32 = 14
    }

    public partial class Texture2D
    {
        /// <summary>
        /// mipChain is ignored in this stub, while Unity gives the texture mip levels when it is
        /// true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height)
        {
            format = textureFormat;
        }

        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;

        /// <summary>Takes the size from a PNG's header; returns false (and keeps the size) for data that is not a PNG.</summary>
        public bool LoadImage(byte[] data) => LoadImage(data, false);

        /// <summary>
        /// Only a PNG's size is read here and markNonReadable is ignored; Unity decodes PNG or JPG
        /// data into the pixels, so JPG data that Unity accepts gives false in this stub.
        /// </summary>
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            if (!PngFile.TryReadSize(data, out var w, out var h)) return false;
            width = w;
            height = h;
            return true;
        }

        public void ReadPixels(Rect source, int destX, int destY) => ReadPixels(source, destX, destY, true);

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            // The stand-in renders nothing, so there is nothing to read: the pixels stay blank.
        }

        public void Apply() => Apply(true, false);

        /// <summary>
        /// Does nothing in this stub; Unity uploads the changed pixels to the GPU here.
        /// </summary>
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false)
        {
        }

        public byte[] EncodeToPNG() => PngFile.Blank(width, height);
    }

    public partial class Sprite
    {
        /// <summary>
        /// rect and pivot are ignored here, whereas Unity builds the sprite from that area of the
        /// texture around that pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            if (texture == null) throw new ArgumentNullException(nameof(texture));
            return new Sprite { texture = texture, name = texture.name };
        }
    }

    public partial class TextAsset
    {
        public override string ToString() => text;
    }

    /// <summary>Stand-in only: reads a PNG's size and writes blank PNGs (zlib-compressed, with CRC-32 chunk checks).</summary>
    internal static class PngFile
    {
        static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
        static uint[] crcTable;

        public static bool TryReadSize(byte[] data, out int width, out int height)
        {
            width = height = 0;
            if (data == null || data.Length < 24) return false;
            for (var i = 0; i < Signature.Length; i++)
                if (data[i] != Signature[i]) return false;
            if (data[12] != 'I' || data[13] != 'H' || data[14] != 'D' || data[15] != 'R') return false;
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return width > 0 && height > 0;
        }

        /// <summary>An RGBA PNG of the given size whose pixels are all transparent black.</summary>
        public static byte[] Blank(int width, int height)
        {
            width = Math.Max(1, width);
            height = Math.Max(1, height);
            using (var png = new MemoryStream())
            {
                png.Write(Signature, 0, Signature.Length);
                var header = new byte[13];
                WriteInt(header, 0, width);
                WriteInt(header, 4, height);
                header[8] = 8; // bits per channel
                header[9] = 6; // RGBA
                WriteChunk(png, "IHDR", header);
                using (var pixels = new MemoryStream())
                {
                    using (var z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
                    {
                        var row = new byte[1 + width * 4]; // filter byte 0, then blank pixels
                        for (var y = 0; y < height; y++) z.Write(row, 0, row.Length);
                    }
                    WriteChunk(png, "IDAT", pixels.ToArray());
                }
                WriteChunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        static void WriteInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte) (value >> 24);
            buffer[offset + 1] = (byte) (value >> 16);
            buffer[offset + 2] = (byte) (value >> 8);
            buffer[offset + 3] = (byte) value;
        }

        static void WriteChunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            WriteInt(head, 0, data.Length);
            for (var i = 0; i < 4; i++) head[4 + i] = (byte) type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            var crc = Crc(Crc(0xFFFFFFFFu, head, 4, 4), data, 0, data.Length) ^ 0xFFFFFFFFu;
            var tail = new byte[4];
            WriteInt(tail, 0, (int) crc);
            s.Write(tail, 0, 4);
        }

        static uint Crc(uint crc, byte[] data, int offset, int count)
        {
            if (crcTable == null)
            {
                var table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    var c = n;
                    for (var k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    table[n] = c;
                }
                crcTable = table;
            }
            for (var i = offset; i < offset + count; i++) crc = crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            return crc;
        }
    }
}
