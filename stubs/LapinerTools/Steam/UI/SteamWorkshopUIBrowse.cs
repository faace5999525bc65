// Replacement for LapinerTools' Steam Workshop/leaderboard UI (SteamWorkshopUIBrowse, the workshop item browser), written for this project.
using System;
using System.Collections.Generic;
using System.Linq;
using LapinerTools.Common;
using LapinerTools.Steam.Data;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;

namespace LapinerTools.Steam.UI
{
    /// <summary>
    /// The item browser. It lists the published items one page at a time (Items), each with the
    /// folder its content is installed in, and builds an entry per item under itemsParent: its
    /// title, and a Play button that raises OnPlayButtonClick. The first page is loaded on Start.
    /// </summary>
    public class SteamWorkshopUIBrowse : MonoBehaviour
    {
        /// <summary>Items per page, as in Steam's item queries.</summary>
        private const int ItemsPerPage = 50;

        private static SteamWorkshopUIBrowse instance;

        public static SteamWorkshopUIBrowse Instance => SceneSingleton.FindOrCreate(ref instance);

        /// <summary>Where the entries go; whoever reloads clears the old ones first.</summary>
        [SerializeField] private Transform itemsParent;

        /// <summary>Raised with the item whose play button was pressed.</summary>
        public event Action<WorkshopItemEventArgs> OnPlayButtonClick;

        /// <summary>The items of the loaded page, by ascending id.</summary>
        public List<WorkshopItem> Items { get; } = new List<WorkshopItem>();

        /// <summary>The loaded page, from 1 (0 before the first load).</summary>
        public int Page { get; private set; }

        public int PagesTotal { get; private set; }

        /// <summary>Lists the given page (from 1) of the published items.</summary>
        public void LoadItems(int p_page)
        {
            List<SteamStandInWorkshopItem> stored = SteamStandIn.ListWorkshopItems();
            int page = Math.Max(1, p_page);
            Items.Clear();
            Items.AddRange(stored.Skip((page - 1) * ItemsPerPage).Take(ItemsPerPage).Select(WorkshopItem.FromStandIn));
            Page = page;
            PagesTotal = Math.Max(1, (stored.Count + ItemsPerPage - 1) / ItemsPerPage);
            foreach (WorkshopItem item in Items)
            {
                var entry = new GameObject(item.Name, typeof(Text));
                entry.transform.SetParent(itemsParent, false);
                entry.GetComponent<Text>().text = item.Name;
                var play = new GameObject("Play", typeof(Text), typeof(Button));
                play.transform.SetParent(entry.transform, false);
                play.GetComponent<Text>().text = "Play";
                play.GetComponent<Button>().onClick.AddListener(() => OnItemPlayButtonClick(item));
            }
            Debug.Log("SteamWorkshopUIBrowse: page " + Page + "/" + PagesTotal + " lists " + Items.Count + " items");
        }

        /// <summary>What the play button of the item's entry does.</summary>
        public void OnItemPlayButtonClick(WorkshopItem p_item)
        {
            OnPlayButtonClick?.Invoke(new WorkshopItemEventArgs(p_item));
        }

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        private void Start()
        {
            if (Page == 0)
            {
                LoadItems(1);
            }
        }
    }
}
