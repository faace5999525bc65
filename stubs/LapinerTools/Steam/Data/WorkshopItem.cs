// Replacement for LapinerTools' Steam Workshop/leaderboard UI (WorkshopItem, a published item as the browser lists it), written for this project.
using System.Collections.Generic;
using System.IO;
using Steamworks;

namespace LapinerTools.Steam.Data
{
    /// <summary>A published workshop item, with the folder its content is installed in.</summary>
    public class WorkshopItem
    {
        /// <summary>Steam's own handle on the item.</summary>
        public class SteamNativeData
        {
            public PublishedFileId_t m_nPublishedFileId;
            public CSteamID m_steamIDOwner;
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public List<string> Tags { get; set; } = new List<string>();
        /// <summary>The preview image file, or null.</summary>
        public string PreviewImageLocalPath { get; set; }
        /// <summary>The folder holding the installed content (a copy of the uploaded folder).</summary>
        public string InstalledLocalFolder { get; set; }
        public bool IsInstalled { get; set; }
        public SteamNativeData SteamNative { get; } = new SteamNativeData();

        /// <summary>The item as the Steam stand-in stores it.</summary>
        internal static WorkshopItem FromStandIn(SteamStandInWorkshopItem stored)
        {
            var item = new WorkshopItem
            {
                Name = stored.Name,
                Description = stored.Description,
                Tags = new List<string>(stored.Tags ?? new List<string>()),
                PreviewImageLocalPath = stored.IconPath,
                InstalledLocalFolder = stored.ContentFolder,
                IsInstalled = stored.ContentFolder != null && Directory.Exists(stored.ContentFolder),
            };
            item.SteamNative.m_nPublishedFileId = stored.Id;
            item.SteamNative.m_steamIDOwner = new CSteamID(stored.OwnerSteamId);
            return item;
        }
    }
}
