// Replacement for LapinerTools' Steam Workshop/leaderboard UI (uMyGUI_Popup, the base of the popups), written for this project.
using UnityEngine;

namespace LapinerTools.uMyGUI
{
    /// <summary>A popup opened by uMyGUI_PopupManager; Hide closes and removes it.</summary>
    public class uMyGUI_Popup : MonoBehaviour
    {
        internal uMyGUI_PopupManager Manager { get; set; }

        public virtual void Hide()
        {
            if (Manager != null)
            {
                Manager.OnPopupHidden(this);
            }
            Destroy(gameObject);
        }
    }
}
