// Replacement for LapinerTools' Steam Workshop/leaderboard UI (SteamWorkshopUIUpload, the item upload panel), written for this project.
using System;
using System.IO;
using System.IO.Compression;
using LapinerTools.Common;
using LapinerTools.Steam.Data;
using LapinerTools.uMyGUI;
using UnityEngine;
using UnityEngine.UI;

namespace LapinerTools.Steam.UI
{
    /// <summary>
    /// The upload panel. It holds the item being edited (ItemData: its name and description are
    /// what the player typed into its two fields), takes a screenshot as its preview image, and
    /// publishes it through SteamWorkshopMain, telling the player the outcome in a text popup.
    /// </summary>
    public class SteamWorkshopUIUpload : MonoBehaviour
    {
        private static SteamWorkshopUIUpload instance;

        public static SteamWorkshopUIUpload Instance
        {
            get => SceneSingleton.FindOrCreate(ref instance);
            set => instance = value;
        }

        [SerializeField] private InputField nameInput;
        [SerializeField] private InputField descriptionInput;

        /// <summary>The item the panel edits and uploads.</summary>
        public WorkshopItemUpdate ItemData { get; private set; } = new WorkshopItemUpdate();

        public void SetItemData(WorkshopItemUpdate p_itemData)
        {
            ItemData = p_itemData ?? new WorkshopItemUpdate();
        }

        /// <summary>
        /// Takes a screenshot of the screen as the item's preview image (IconPath). There is no
        /// renderer, so the picture is blank; it has the screen's size.
        /// </summary>
        public void OnScreenshotButtonClick()
        {
            string folder = Path.Combine(Application.temporaryCachePath, "SteamWorkshopUpload");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "screenshot.png");
            File.WriteAllBytes(path, BlankPng.Encode(Screen.width, Screen.height));
            ItemData.IconPath = path;
            Debug.Log("SteamWorkshopUIUpload: screenshot saved to " + path);
        }

        /// <summary>Publishes ItemData; a popup tells the outcome when the upload has finished, or at once that a name is missing.</summary>
        public void OnUploadButtonClick()
        {
            WorkshopItemUpdate item = ItemData;
            if (string.IsNullOrEmpty(item.Name))
            {
                ((uMyGUI_PopupText)uMyGUI_PopupManager.Instance.ShowPopup("text")).SetText("Error", "Please enter a name for the item.");
                return;
            }
            SteamWorkshopMain.Instance.Upload(item, args =>
            {
                var popup = (uMyGUI_PopupText)uMyGUI_PopupManager.Instance.ShowPopup("text");
                if (args.IsError)
                {
                    popup.SetText("Error", args.ErrorMessage);
                }
                else
                {
                    popup.SetText("Item Uploaded", "'" + item.Name + "' is published (id " + item.SteamNative.m_nPublishedFileId + ").");
                }
            });
        }

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
            nameInput.onValueChanged.AddListener(text => ItemData.Name = text);
            descriptionInput.onValueChanged.AddListener(text => ItemData.Description = text);
        }

        /// <summary>A valid all-black RGB PNG of the given size.</summary>
        private static class BlankPng
        {
            private static uint[] crcTable;

            internal static byte[] Encode(int width, int height)
            {
                width = Math.Max(1, width);
                height = Math.Max(1, height);
                var output = new MemoryStream();
                output.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);

                var header = new byte[13];
                WriteBigEndian(header, 0, (uint)width);
                WriteBigEndian(header, 4, (uint)height);
                header[8] = 8;  // bits per channel
                header[9] = 2;  // colour type: RGB
                WriteChunk(output, "IHDR", header);

                // Each row is a filter byte (0) and width * 3 zero bytes.
                var pixels = new MemoryStream();
                using (var zlib = new ZLibStream(pixels, CompressionLevel.Optimal, true))
                {
                    var row = new byte[1 + width * 3];
                    for (int y = 0; y < height; y++)
                    {
                        zlib.Write(row, 0, row.Length);
                    }
                }
                WriteChunk(output, "IDAT", pixels.ToArray());
                WriteChunk(output, "IEND", new byte[0]);
                return output.ToArray();
            }

            private static void WriteChunk(Stream output, string type, byte[] data)
            {
                var length = new byte[4];
                WriteBigEndian(length, 0, (uint)data.Length);
                output.Write(length, 0, 4);
                var typeAndData = new byte[4 + data.Length];
                for (int i = 0; i < 4; i++)
                {
                    typeAndData[i] = (byte)type[i];
                }
                Array.Copy(data, 0, typeAndData, 4, data.Length);
                output.Write(typeAndData, 0, typeAndData.Length);
                var crc = new byte[4];
                WriteBigEndian(crc, 0, Crc32(typeAndData));
                output.Write(crc, 0, 4);
            }

            private static void WriteBigEndian(byte[] buffer, int offset, uint value)
            {
                buffer[offset] = (byte)(value >> 24);
                buffer[offset + 1] = (byte)(value >> 16);
                buffer[offset + 2] = (byte)(value >> 8);
                buffer[offset + 3] = (byte)value;
            }

            private static uint Crc32(byte[] data)
            {
                if (crcTable == null)
                {
                    var table = new uint[256];
                    for (uint n = 0; n < 256; n++)
                    {
                        uint c = n;
                        for (int k = 0; k < 8; k++)
                        {
                            c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                        }
                        table[n] = c;
                    }
                    crcTable = table;
                }
                uint crc = 0xFFFFFFFFu;
                foreach (byte b in data)
                {
                    crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
                }
                return crc ^ 0xFFFFFFFFu;
            }
        }
    }
}
