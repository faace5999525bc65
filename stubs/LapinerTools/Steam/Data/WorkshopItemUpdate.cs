// Replacement for LapinerTools' Steam Workshop/leaderboard UI (WorkshopItemUpdate, what an upload sends), written for this project.
using System.Collections.Generic;
using Steamworks;

namespace LapinerTools.Steam.Data
{
    /// <summary>
    /// A workshop item to publish: a new item while SteamNative.m_nPublishedFileId is 0, else an
    /// update of that item. Upload sets the id once a new item has been created.
    /// </summary>
    public class WorkshopItemUpdate
    {
        /// <summary>Steam's own handle on the item.</summary>
        public class SteamNativeData
        {
            public PublishedFileId_t m_nPublishedFileId;
        }

        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>The folder whose whole content is published.</summary>
        public string ContentPath { get; set; }
        /// <summary>The preview image file; may be missing.</summary>
        public string IconPath { get; set; }
        public List<string> Tags { get; set; } = new List<string>();
        public SteamNativeData SteamNative { get; } = new SteamNativeData();
    }
}
