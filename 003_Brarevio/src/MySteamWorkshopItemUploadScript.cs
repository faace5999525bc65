/*
 * Prepares the Workshop upload UI for a new item whose content is the temporary level-edit folder.
 * Initialize registers the serialized upload UI as the static instance and fills the item with
 * that folder and its tags. It also arranges for a screenshot to be taken one frame after each
 * time this object is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LapinerTools.uMyGUI;
using LapinerTools.Steam;
using UnityEngine;
using LapinerTools.Steam.UI;
using LapinerTools.Steam.Data;
using Steamworks;
using LapinerTools.Common;
using Sirenix.OdinInspector;
using UniRx.Triggers;
using UniRx;

public class MySteamWorkshopItemUploadScript : MonoBehaviour
{
    public SteamWorkshopUIUpload steamWorkshopUIUpload;
    [SerializeField]
    private MySteamWorkshopItemTag mySteamWorkshopItemTag;

    public void Initialize()
    {
        SteamWorkshopMain.Instance.IsDebugLogEnabled = true;
        if (steamWorkshopUIUpload == null)
        {
            const string message = "SteamWorkshopUploadNewItemExampleStatic: you have no SteamWorkshopUIUpload in this scene! Please drag an drop the 'SteamWorkshopItemUpload' prefab from 'LapinerTools/Steam/Workshop' into your Canvas object!";
            Debug.LogError(message);
            ((uMyGUI_PopupText)uMyGUI_PopupManager.Instance.ShowPopup("text")).SetText("Error", message);
            return;
        }
        // This must be set before SetItemData below, which goes through this static instance.
        SteamWorkshopUIUpload.Instance = steamWorkshopUIUpload;

        var path = MySteamUtil.GetDirectory(DataDirectory.Temporary);

        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        var item = new WorkshopItemUpdate
        {
            ContentPath = path,
        };
        // The tags are the item tag's enum name followed by the running application's version.
        item.Tags = new List<string>
		{
			mySteamWorkshopItemTag.ToString(),
            Application.version,
		};

        SteamWorkshopUIUpload.Instance.SetItemData(item);


        gameObject.OnEnableAsObservable()
            .Subscribe(_ =>
            {
                // The screenshot call is deferred by one frame after each enable; the subscription
                // lasts as long as this component.
                Observable.NextFrame()
                    .Subscribe(_2 =>
                    {
                        steamWorkshopUIUpload.OnScreenshotButtonClick();
                    })
                    .AddTo(this);
            })
            .AddTo(this);
    }
}
