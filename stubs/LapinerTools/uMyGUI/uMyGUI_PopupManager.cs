// Replacement for LapinerTools' Steam Workshop/leaderboard UI (uMyGUI_PopupManager, which opens popups by name), written for this project.
using System;
using System.Collections.Generic;
using LapinerTools.Common;
using UnityEngine;

namespace LapinerTools.uMyGUI
{
    /// <summary>
    /// Opens popups by name. Each shown popup is a child GameObject of the manager carrying the
    /// popup component; the known name is "text" (uMyGUI_PopupText).
    /// </summary>
    public class uMyGUI_PopupManager : MonoBehaviour
    {
        private static readonly Dictionary<string, Type> popupTypes = new Dictionary<string, Type>
        {
            { "text", typeof(uMyGUI_PopupText) },
        };

        private static uMyGUI_PopupManager instance;

        public static uMyGUI_PopupManager Instance => SceneSingleton.FindOrCreate(ref instance);

        /// <summary>The popups shown now, oldest first.</summary>
        public List<uMyGUI_Popup> ShownPopups { get; } = new List<uMyGUI_Popup>();

        /// <summary>Shows a new popup of the named kind; null (and an error) for an unknown name.</summary>
        public uMyGUI_Popup ShowPopup(string p_popupName)
        {
            Type type;
            if (p_popupName == null || !popupTypes.TryGetValue(p_popupName, out type))
            {
                Debug.LogError("uMyGUI_PopupManager: ShowPopup: there is no popup named '" + p_popupName + "'.");
                return null;
            }
            var popupObject = new GameObject("popup_" + p_popupName);
            popupObject.transform.SetParent(transform, false);
            var popup = (uMyGUI_Popup)popupObject.AddComponent(type);
            popup.Manager = this;
            ShownPopups.Add(popup);
            return popup;
        }

        internal void OnPopupHidden(uMyGUI_Popup popup)
        {
            ShownPopups.Remove(popup);
        }

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }
    }
}
