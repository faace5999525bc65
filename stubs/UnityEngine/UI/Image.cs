// Stand-in for Unity's UnityEngine.UI.Image, written for this project.
namespace UnityEngine.UI
{
    /// <summary>Shows a sprite; keeps the sprite that the game sets.</summary>
    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;

        public Sprite sprite
        {
            get => m_Sprite;
            set => m_Sprite = value;
        }
    }
}
