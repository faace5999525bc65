// Stand-in for Steamworks.NET (the Steam Workshop, Valve's server side), written for this project: each item is a folder <BRAREVIO_DATA>/steam/workshop/<id>/ with item.json, its preview image and its content/ folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Serialization;

namespace Steamworks
{
    /// <summary>A stored workshop item.</summary>
    public sealed class SteamStandInWorkshopItem
    {
        public ulong PublishedFileId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<string> Tags { get; set; } = new List<string>();
        public ulong OwnerSteamId { get; set; }
        /// <summary>Unix seconds.</summary>
        public long TimeCreated { get; set; }
        /// <summary>Unix seconds.</summary>
        public long TimeUpdated { get; set; }
        /// <summary>The preview image's file name inside Folder, or null if the item has none.</summary>
        public string IconFileName { get; set; }

        [JsonIgnore] public PublishedFileId_t Id => new PublishedFileId_t(PublishedFileId);
        /// <summary>The item's folder: &lt;data root&gt;/steam/workshop/&lt;id&gt;.</summary>
        [JsonIgnore] public string Folder { get; internal set; }
        /// <summary>The installed content (a copy of the uploaded content folder): Folder/content.</summary>
        [JsonIgnore] public string ContentFolder { get; internal set; }
        /// <summary>Full path of the preview image, or null.</summary>
        [JsonIgnore] public string IconPath { get; internal set; }
    }

    public static partial class SteamStandIn
    {
        private const string ItemFileName = "item.json";
        private const string ContentFolderName = "content";

        internal sealed class WorkshopIds
        {
            public ulong LastId { get; set; }
        }

        /// <summary>
        /// Publishes a new item owned by the user: copies contentFolder (whole) and the icon file
        /// into a new item folder, with the next id (1, 2, 3, ... kept across runs).
        /// iconPath may be null or missing; contentFolder must exist.
        /// </summary>
        public static SteamStandInWorkshopItem CreateWorkshopItem(string name, string description, IEnumerable<string> tags, string contentFolder, string iconPath)
        {
            CheckContentFolder(contentFolder);
            lock (SteamStandInStore.Lock)
            {
                ulong id = NextWorkshopId();
                long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                var item = new SteamStandInWorkshopItem
                {
                    PublishedFileId = id,
                    Name = name ?? "",
                    Description = description ?? "",
                    Tags = tags == null ? new List<string>() : tags.ToList(),
                    OwnerSteamId = UserSteamId,
                    TimeCreated = now,
                    TimeUpdated = now,
                };
                string folder = ItemFolder(id);
                Directory.CreateDirectory(folder);
                WriteItemFiles(item, folder, contentFolder, iconPath);
                return GetWorkshopItem(id);
            }
        }

        /// <summary>
        /// Updates an existing item. Null arguments leave that part unchanged; a content folder
        /// replaces the old content whole. Returns null if there is no item with this id.
        /// </summary>
        public static SteamStandInWorkshopItem UpdateWorkshopItem(ulong publishedFileId, string name, string description, IEnumerable<string> tags, string contentFolder, string iconPath)
        {
            if (contentFolder != null)
            {
                CheckContentFolder(contentFolder);
            }
            lock (SteamStandInStore.Lock)
            {
                var item = GetWorkshopItem(publishedFileId);
                if (item == null)
                {
                    return null;
                }
                if (name != null) item.Name = name;
                if (description != null) item.Description = description;
                if (tags != null) item.Tags = tags.ToList();
                item.TimeUpdated = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                WriteItemFiles(item, item.Folder, contentFolder, iconPath);
                return GetWorkshopItem(publishedFileId);
            }
        }

        /// <summary>The item with this id, or null.</summary>
        public static SteamStandInWorkshopItem GetWorkshopItem(ulong publishedFileId)
        {
            lock (SteamStandInStore.Lock)
            {
                string folder = ItemFolder(publishedFileId);
                SteamStandInWorkshopItem item;
                try
                {
                    item = SteamStandInStore.ReadJson<SteamStandInWorkshopItem>(Path.Combine(folder, ItemFileName));
                }
                catch (System.Text.Json.JsonException)
                {
                    return null;
                }
                if (item == null)
                {
                    return null;
                }
                item.PublishedFileId = publishedFileId;
                item.Tags = item.Tags ?? new List<string>();
                item.Folder = folder;
                item.ContentFolder = Path.Combine(folder, ContentFolderName);
                item.IconPath = string.IsNullOrEmpty(item.IconFileName) ? null : Path.Combine(folder, item.IconFileName);
                return item;
            }
        }

        /// <summary>Every stored item, by ascending id.</summary>
        public static List<SteamStandInWorkshopItem> ListWorkshopItems()
        {
            lock (SteamStandInStore.Lock)
            {
                return ExistingItemIds()
                    .OrderBy(id => id)
                    .Select(GetWorkshopItem)
                    .Where(item => item != null)
                    .ToList();
            }
        }

        /// <summary>Removes the item's folder. False if there was no such item.</summary>
        public static bool DeleteWorkshopItem(ulong publishedFileId)
        {
            lock (SteamStandInStore.Lock)
            {
                string folder = ItemFolder(publishedFileId);
                if (!Directory.Exists(folder))
                {
                    return false;
                }
                Directory.Delete(folder, true);
                return true;
            }
        }

        // ---- internals ----

        private static string ItemFolder(ulong id)
        {
            return Path.Combine(SteamStandInStore.WorkshopFolder, id.ToString());
        }

        private static void CheckContentFolder(string contentFolder)
        {
            if (string.IsNullOrEmpty(contentFolder) || !Directory.Exists(contentFolder))
            {
                throw new DirectoryNotFoundException("Workshop content folder not found: " + contentFolder);
            }
        }

        private static IEnumerable<ulong> ExistingItemIds()
        {
            string root = SteamStandInStore.WorkshopFolder;
            if (!Directory.Exists(root))
            {
                return Enumerable.Empty<ulong>();
            }
            var ids = new List<ulong>();
            foreach (string directory in Directory.GetDirectories(root))
            {
                ulong id;
                if (ulong.TryParse(Path.GetFileName(directory), out id) && File.Exists(Path.Combine(directory, ItemFileName)))
                {
                    ids.Add(id);
                }
            }
            return ids;
        }

        /// <summary>The next id: above both the last id handed out and every existing folder.</summary>
        private static ulong NextWorkshopId()
        {
            string idsFile = SteamStandInStore.WorkshopIdsFile;
            WorkshopIds ids = null;
            try
            {
                ids = SteamStandInStore.ReadJson<WorkshopIds>(idsFile);
            }
            catch (System.Text.Json.JsonException)
            {
            }
            ulong last = ids == null ? 0 : ids.LastId;
            foreach (ulong existing in ExistingItemIds())
            {
                last = Math.Max(last, existing);
            }
            ulong next = last + 1;
            SteamStandInStore.WriteJson(idsFile, new WorkshopIds { LastId = next });
            return next;
        }

        private static void WriteItemFiles(SteamStandInWorkshopItem item, string folder, string contentFolder, string iconPath)
        {
            if (contentFolder != null)
            {
                string target = Path.Combine(folder, ContentFolderName);
                // Reads the source whole first, in case it lies inside the target.
                var files = Directory.GetFiles(contentFolder, "*", SearchOption.AllDirectories)
                    .Select(f => new KeyValuePair<string, byte[]>(Path.GetRelativePath(contentFolder, f), File.ReadAllBytes(f)))
                    .ToList();
                var directories = Directory.GetDirectories(contentFolder, "*", SearchOption.AllDirectories)
                    .Select(d => Path.GetRelativePath(contentFolder, d))
                    .ToList();
                if (Directory.Exists(target))
                {
                    Directory.Delete(target, true);
                }
                Directory.CreateDirectory(target);
                foreach (string directory in directories)
                {
                    Directory.CreateDirectory(Path.Combine(target, directory));
                }
                foreach (var file in files)
                {
                    File.WriteAllBytes(Path.Combine(target, file.Key), file.Value);
                }
            }
            else
            {
                Directory.CreateDirectory(Path.Combine(folder, ContentFolderName));
            }

            if (!string.IsNullOrEmpty(iconPath) && File.Exists(iconPath))
            {
                byte[] icon = File.ReadAllBytes(iconPath);
                if (!string.IsNullOrEmpty(item.IconFileName))
                {
                    string old = Path.Combine(folder, item.IconFileName);
                    if (File.Exists(old))
                    {
                        File.Delete(old);
                    }
                }
                item.IconFileName = "preview" + Path.GetExtension(iconPath);
                File.WriteAllBytes(Path.Combine(folder, item.IconFileName), icon);
            }

            SteamStandInStore.WriteJson(Path.Combine(folder, ItemFileName), item);
        }
    }
}
