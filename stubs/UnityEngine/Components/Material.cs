// Stand-in for Unity's Material (named float, colour and texture properties), written for this project. The class itself
// is declared in Assets.cs; these are the members the game calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Material
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetFloat(string name, float value) => floats[name] = value;

        /// <summary>"_Color" is the main colour, the same value as <see cref="color"/>.</summary>
        public void SetColor(string name, Color value)
        {
            if (name == "_Color") color = value;
            else colors[name] = value;
        }

        public Color GetColor(string name) => name == "_Color" ? color : colors.TryGetValue(name, out var c) ? c : Color.clear;

        public void SetTexture(string name, Texture value) => textures[name] = value;

        public Texture GetTexture(string name) => textures.TryGetValue(name, out var t) ? t : null;

        /// <summary>Copies the named properties, for the copy a renderer makes of its shared material.</summary>
        internal void CopyPropertiesFrom(Material source)
        {
            foreach (var pair in source.floats) floats[pair.Key] = pair.Value;
            foreach (var pair in source.textures) textures[pair.Key] = pair.Value;
            foreach (var pair in source.colors) colors[pair.Key] = pair.Value;
        }
    }
}
