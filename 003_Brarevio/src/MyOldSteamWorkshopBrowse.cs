/*
 * Hooks the Workshop browser's play button: when a listed item is played, it reads the file names
 * in that item's installed local folder. If the scene has no browser UI, it logs an error, shows a
 * popup and registers nothing.
 */
using UnityEngine;
using LapinerTools.Steam;
using LapinerTools.Steam.UI;
using LapinerTools.uMyGUI;
using System.Linq;
using System.IO;
using LapinerTools.Steam.Data;
using LapinerTools.Common;

public class MyOldSteamWorkshopBrowse : MonoBehaviour
{
	private void Start()
    {
	    SteamWorkshopMain.Instance.IsDebugLogEnabled = true;

		if (SteamWorkshopUIBrowse.Instance == null)
		{
			const string message = "SteamWorkshopBrowseExampleStatic: you have no SteamWorkshopUIBrowse in this scene! Please drag an drop the 'SteamWorkshopItemBrowser' prefab from 'LapinerTools/Steam/Workshop' into your Canvas object!";
			Debug.LogError(message);
			((uMyGUI_PopupText)uMyGUI_PopupManager.Instance.ShowPopup("text")).SetText("Error", message);
			return;
		}

		SteamWorkshopUIBrowse.Instance.OnPlayButtonClick += (WorkshopItemEventArgs p_itemArgs) =>
		{
			var files = Directory
                .GetFiles(p_itemArgs.Item.InstalledLocalFolder)
                .ToList();
        };
	}
}
