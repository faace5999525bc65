// Stand-in for TextMesh Pro's TMPro.TMP_Text and TextMeshProUGUI, written for this project.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>A TextMesh Pro label: it keeps its text, colour (from Graphic) and auto-sizing flag.</summary>
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] private string m_text = "";
        [SerializeField] private bool m_enableAutoSizing;

        public virtual string text
        {
            get => m_text;
            set => m_text = value ?? "";
        }

        public void SetText(string sourceText) => text = sourceText;

        public bool enableAutoSizing
        {
            get => m_enableAutoSizing;
            set => m_enableAutoSizing = value;
        }
    }

    /// <summary>TextMesh Pro text drawn on a Canvas.</summary>
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
