using LapinerTools.Steam;
using LapinerTools.Steam.Data;
using Steamworks;
using System.IO;
using System.Xml.Linq;
using UnityEngine;

namespace MelroBex.LocalWorkshop
{
    public class UploadLocalWorkshopItemUseCase
    {
        /// <summary>
        /// Builds a workshop update for the level folder, starts the upload and returns the update.
        /// A recorded item id makes it update that item instead of creating a new one. onUploaded
        /// gets the result, a failure included.
        /// </summary>
        public static WorkshopItemUpdate Execute(
            string itemDir,
            string name,
            string description,
            System.Action<WorkshopItemUpdateEventArgs> onUploaded)
        {
            // The upload sends the whole of itemDir as content, and icon.png is read from that
            // folder.
            var update = new WorkshopItemUpdate
            {

                Name = name,
                Description = description,
                ContentPath = itemDir,
                IconPath = itemDir + "/icon.png",
                Tags = new System.Collections.Generic.List<string>()
                {
                    MySteamWorkshopItemTag.Levels.ToString(),
                    Application.version
                }
            };

            var workshopItemInfoXmlPath = itemDir + "/WorkshopItemInfo.xml";
            var workshopItemInfoXmlFile = new FileInfo(workshopItemInfoXmlPath);
            // With no info file, the published id stays unset and a new item is created.
            if (workshopItemInfoXmlFile.Exists)
            {
                var root = XDocument.Load(workshopItemInfoXmlPath)
                    .Element("WorkshopItemInfo");
                var publishedFileId = root.Element("PublishedFileId");
                uint id = 0;
                // A value that fails to parse leaves id at 0, and the update is then treated like
                // a first upload.
                uint.TryParse(publishedFileId.Value, out id);
                if (id > 0)
                {
                    update.SteamNative.m_nPublishedFileId = new PublishedFileId_t(id);
                }
            }

            // The returned update lets the caller follow the progress; the callback reports the end.
            SteamWorkshopMain.Instance.IsDebugLogEnabled = true;
            SteamWorkshopMain.Instance.Upload(update, onUploaded);

            return update;
        }
    }
}
