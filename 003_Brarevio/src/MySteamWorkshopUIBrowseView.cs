using System.Collections.Generic;
using LapinerTools.Steam.Data;
using LapinerTools.Steam.UI;
using UnityEngine;

/// <summary>
/// A view of the workshop browser: it loads the first page, then shows the items the browser holds
/// after each frame.
/// </summary>
public class MySteamWorkshopUIBrowseView : MonoBehaviour
{
    public List<WorkshopItem> shownItems = new List<WorkshopItem>();

    public void Initialize()
    {
        SteamWorkshopUIBrowse.Instance.LoadItems(1);
    }

    public void LateUpdateFunction()
    {
        shownItems = new List<WorkshopItem>(SteamWorkshopUIBrowse.Instance.Items);
    }
}
