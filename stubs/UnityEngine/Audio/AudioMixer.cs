// Stand-in for Unity's UnityEngine.Audio.AudioMixer and AudioMixerGroup, written for this project. The mixer keeps
// the exposed parameters set on it and its groups by name; a group asked for by name is made on demand.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Audio
{
    public partial class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        readonly List<AudioMixerGroup> groups = new List<AudioMixerGroup>();

        public AudioMixer()
        {
            groups.Add(new AudioMixerGroup(this, "Master", "Master"));
        }

        /// <summary>Sets an exposed parameter (a volume in dB, for example).</summary>
        public bool SetFloat(string name, float value)
        {
            if (string.IsNullOrEmpty(name)) return false;
            parameters[name] = value;
            return true;
        }

        /// <summary>The value set for the parameter; false if none was set.</summary>
        public bool GetFloat(string name, out float value)
        {
            if (name != null && parameters.TryGetValue(name, out value)) return true;
            value = 0f;
            return false;
        }

        /// <summary>
        /// The groups whose path ("Master/SE") contains the sub-path, Master first; an empty sub-path gives them all.
        /// A name no group matches gets a new group of that name under Master.
        /// </summary>
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            if (string.IsNullOrEmpty(subPath)) return groups.ToArray();
            var found = groups.Where(g => g.path.IndexOf(subPath, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
            if (found.Length > 0) return found;
            var group = new AudioMixerGroup(this, subPath, "Master/" + subPath);
            groups.Add(group);
            return new[] { group };
        }
    }

    public partial class AudioMixerGroup : Object
    {
        readonly string groupPath;

        /// <summary>A group on its own (a placeholder asset): no mixer.</summary>
        AudioMixerGroup() { }

        internal AudioMixerGroup(AudioMixer mixer, string groupName, string groupPath)
        {
            audioMixer = mixer;
            name = groupName;
            this.groupPath = groupPath;
        }

        public AudioMixer audioMixer { get; }

        internal string path => groupPath ?? name ?? "";
    }
}
