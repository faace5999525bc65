// Stand-in for Unity's asset types, written for this project. Art is a blank placeholder; the members the game
// calls are added in the files beside this one (partial classes).
namespace UnityEngine
{
    public partial class Texture : Object
    {
        public virtual int width { get; set; } = 1;
        public virtual int height { get; set; } = 1;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1
    }

    public partial class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public partial class Sprite : Object
    {
        public Texture2D texture { get; internal set; } = new Texture2D(1, 1);
    }

    public partial class Material : Object
    {
        public Material(Shader shader) => this.shader = shader;

        public Material(Material source)
        {
            shader = source.shader;
            color = source.color;
            name = source.name;
        }

        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public partial class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader in this stub, unlike Unity, which returns null for a shader
        /// it cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public partial class Mesh : Object
    {
    }

    public partial class AudioClip : Object
    {
        public float length { get; internal set; } = 1f;
    }

    public partial class AnimationClip : Object
    {
    }

    public partial class RuntimeAnimatorController : Object
    {
    }

    public partial class TextAsset : Object
    {
        public TextAsset() : this("") { }

        public TextAsset(string text) => this.text = text;

        public string text { get; }
    }
}
