// Stand-in for Unity's UnityEngine.UI.Text, written for this project.
namespace UnityEngine.UI
{
    /// <summary>A legacy UI label; keeps its string (null is stored as empty).</summary>
    public class Text : MaskableGraphic
    {
        [SerializeField] private string m_Text = "";

        public virtual string text
        {
            get => m_Text;
            set => m_Text = value ?? "";
        }
    }
}
