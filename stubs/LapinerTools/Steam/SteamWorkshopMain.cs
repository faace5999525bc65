// Replacement for LapinerTools' Steam Workshop/leaderboard UI (SteamWorkshopMain, the workshop upload controller), written for this project.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using LapinerTools.Common;
using LapinerTools.Steam.Data;
using Steamworks;

namespace LapinerTools.Steam
{
    /// <summary>
    /// Publishes items to the Steam stand-in's workshop store. An upload runs over the next frames
    /// as Steam's would: first the item is created (when it has no id yet) and its id written to
    /// WorkshopItemInfo.xml in the content folder, then the content folder and the icon are
    /// submitted. GetUploadProgress goes from 0 to 1 when the submit is done.
    /// </summary>
    public class SteamWorkshopMain : SteamMainBase<SteamWorkshopMain>
    {
        /// <summary>The file in the content folder that remembers the published item's id.</summary>
        private const string ItemInfoFileName = "WorkshopItemInfo.xml";

        private readonly Dictionary<WorkshopItemUpdate, float> uploadProgress = new Dictionary<WorkshopItemUpdate, float>();

        /// <summary>
        /// Starts publishing the item. The callback (may be null) gets the update, with its
        /// SteamNative.m_nPublishedFileId set, or an error.
        /// </summary>
        public void Upload(WorkshopItemUpdate p_itemUpdate, Action<WorkshopItemUpdateEventArgs> p_onUploaded)
        {
            if (p_itemUpdate == null)
            {
                throw new ArgumentNullException(nameof(p_itemUpdate));
            }
            string error;
            if (!CheckSteamRunning(out error))
            {
                Finish(p_itemUpdate, p_onUploaded, error);
                return;
            }
            uploadProgress[p_itemUpdate] = 0f;
            DebugLog("Upload: '" + p_itemUpdate.Name + "' from " + p_itemUpdate.ContentPath);
            FrameCallbacks.NextFrame(() => CreateStep(p_itemUpdate, p_onUploaded));
        }

        /// <summary>0 until the upload of this update is done, then 1.</summary>
        public float GetUploadProgress(WorkshopItemUpdate p_itemUpdate)
        {
            float progress;
            return p_itemUpdate != null && uploadProgress.TryGetValue(p_itemUpdate, out progress) ? progress : 0f;
        }

        private void CreateStep(WorkshopItemUpdate update, Action<WorkshopItemUpdateEventArgs> callback)
        {
            try
            {
                if (string.IsNullOrEmpty(update.ContentPath) || !Directory.Exists(update.ContentPath))
                {
                    Finish(update, callback, "Upload: content folder not found: " + update.ContentPath);
                    return;
                }
                if (update.SteamNative.m_nPublishedFileId.m_PublishedFileId == 0)
                {
                    // Steam's CreateItem: an empty item, whose id the content folder then records.
                    SteamStandInWorkshopItem created = SteamStandIn.CreateWorkshopItem(update.Name, update.Description, update.Tags, update.ContentPath, null);
                    update.SteamNative.m_nPublishedFileId = created.Id;
                    WriteItemInfo(update.ContentPath, created.PublishedFileId);
                    DebugLog("Upload: created item " + created.PublishedFileId);
                }
            }
            catch (Exception exception)
            {
                Finish(update, callback, "Upload: " + exception.Message);
                return;
            }
            FrameCallbacks.NextFrame(() => SubmitStep(update, callback));
        }

        private void SubmitStep(WorkshopItemUpdate update, Action<WorkshopItemUpdateEventArgs> callback)
        {
            ulong id = update.SteamNative.m_nPublishedFileId.m_PublishedFileId;
            SteamStandInWorkshopItem stored;
            try
            {
                stored = SteamStandIn.UpdateWorkshopItem(id, update.Name, update.Description, update.Tags, update.ContentPath, update.IconPath);
            }
            catch (Exception exception)
            {
                Finish(update, callback, "Upload: " + exception.Message);
                return;
            }
            if (stored == null)
            {
                Finish(update, callback, "Upload: there is no workshop item " + id + ".");
                return;
            }
            uploadProgress[update] = 1f;
            DebugLog("Upload: item " + id + " submitted.");
            Finish(update, callback, null);
        }

        private void Finish(WorkshopItemUpdate update, Action<WorkshopItemUpdateEventArgs> callback, string error)
        {
            var args = new WorkshopItemUpdateEventArgs { Item = update };
            if (error != null)
            {
                uploadProgress.Remove(update);
                args.IsError = true;
                args.ErrorMessage = error;
                UnityEngine.Debug.LogError("SteamWorkshopMain: " + error);
            }
            if (callback != null)
            {
                callback(args);
            }
        }

        private static void WriteItemInfo(string contentPath, ulong publishedFileId)
        {
            var document = new XDocument(
                new XElement("WorkshopItemInfo",
                    new XElement("PublishedFileId", publishedFileId.ToString())));
            document.Save(Path.Combine(contentPath, ItemInfoFileName));
        }
    }
}
