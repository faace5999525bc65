// Replacement for LapinerTools' Steam Workshop/leaderboard UI (uMyGUI_PopupText, the title-and-text popup), written for this project.
using UnityEngine;

namespace LapinerTools.uMyGUI
{
    /// <summary>A popup showing a title and a text; both are kept and logged.</summary>
    public class uMyGUI_PopupText : uMyGUI_Popup
    {
        public string Title { get; private set; }
        public string Text { get; private set; }

        public uMyGUI_PopupText SetText(string p_headerText, string p_bodyText)
        {
            Title = p_headerText;
            Text = p_bodyText;
            Debug.Log("[popup] " + p_headerText + ": " + p_bodyText);
            return this;
        }
    }
}
