// Stand-in for Unity's UnityEngine.Resources, written for this project: loads prefabs, assets and data files
// from the root Resources/ folder copied next to the program (or the folder named by BRAREVIO_RESOURCES).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => (T) Load(path, typeof(T));

        public static Object Load(string path, Type systemTypeInstance) => ResourceStore.Load(path, systemTypeInstance);
    }

    /// <summary>Stand-in only: finds, loads and caches the files of the Resources folder (Resources and Addressables).</summary>
    internal static class ResourceStore
    {
        static readonly string[] DataExtensions = { ".txt", ".json", ".csv", ".bytes" };
        static readonly Dictionary<string, Object> files = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();

        static ResourceStore() => EngineLoop.Resetting += Clear;

        static void Clear()
        {
            files.Clear();
            placeholders.Clear();
        }

        /// <summary>The Resources folder: BRAREVIO_RESOURCES, or Resources/ next to the running program.</summary>
        public static string Root
        {
            get
            {
                var root = Environment.GetEnvironmentVariable("BRAREVIO_RESOURCES");
                return string.IsNullOrEmpty(root) ? Path.Combine(AppContext.BaseDirectory, "Resources") : root;
            }
        }

        public static Object Load(string path, Type type)
        {
            if (path == null) throw new ArgumentNullException(nameof(path));
            if (type == null) type = typeof(Object);
            path = path.Replace('\\', '/').Trim('/');

            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var go = LoadFile(path, ".prefab") as GameObject;
                if (go == null) return null;
                return type == typeof(GameObject) ? go : go.GetComponent(type);
            }
            if (type == typeof(TextAsset)) return LoadData(path);
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return Matching(LoadFile(path, ".asset"), type);
            if (type == typeof(Object) || type == typeof(object))
            {
                return LoadFile(path, ".prefab") ?? LoadFile(path, ".asset") ?? LoadData(path);
            }
            if (IsArt(type))
            {
                var found = Matching(LoadFile(path, ".asset"), type);
                // A missing art asset gives a blank, cached placeholder of the asked type in this
                // stub, where Unity's Resources.Load returns null.
                return found != null ? found : Placeholder(path, type);
            }
            return Matching(LoadFile(path, ".prefab") ?? LoadFile(path, ".asset") ?? LoadData(path), type);
        }

        static Object Matching(Object found, Type type) => found != null && type.IsInstanceOfType(found) ? found : null;

        static Object LoadData(string path)
        {
            foreach (var ext in DataExtensions)
            {
                var found = LoadFile(path, ext);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Art is never on disk here: the code gets a blank placeholder of the asked type.</summary>
        internal static bool IsArt(Type type) =>
            typeof(Object).IsAssignableFrom(type) && type != typeof(Object) && type != typeof(GameObject) &&
            !typeof(Component).IsAssignableFrom(type) && !typeof(ScriptableObject).IsAssignableFrom(type) &&
            type != typeof(TextAsset) && !type.IsAbstract;

        static Object Placeholder(string path, Type type)
        {
            var key = (path.ToLowerInvariant(), type);
            if (placeholders.TryGetValue(key, out var cached) && cached != null) return cached;
            var made = CreatePlaceholder(type, Path.GetFileName(path));
            if (made != null) placeholders[key] = made;
            return made;
        }

        /// <summary>A new blank asset of the type (a Mesh, Material, Texture2D, Sprite, AudioClip, …) with the given name.</summary>
        internal static Object CreatePlaceholder(Type type, string name)
        {
            Object made;
            if (type == typeof(Texture2D)) made = new Texture2D(1, 1);
            else if (type == typeof(Material)) made = new Material((Shader) null);
            else
            {
                try
                {
                    made = (Object) EngineLoop.CreateInstance(type);
                }
                catch (MissingMethodException)
                {
                    return null;
                }
            }
            made.name = name;
            return made;
        }

        static Object LoadFile(string path, string extension)
        {
            var key = path + extension;
            if (files.TryGetValue(key, out var cached) && cached != null) return cached;
            var file = FindFile(key);
            if (file == null) return null;
            var name = Path.GetFileName(path);
            Object loaded;
            switch (extension)
            {
                case ".prefab":
                    loaded = PrefabLoader.LoadPrefab(File.ReadAllText(file), name, file);
                    break;
                case ".asset":
                    loaded = PrefabLoader.LoadAsset(File.ReadAllText(file), name, file);
                    break;
                case ".bytes":
                    // This stub decodes a .bytes file as UTF-8 text, so bytes that are not valid
                    // UTF-8 are replaced, while Unity's TextAsset keeps the raw bytes of such a
                    // file.
                    loaded = new TextAsset(System.Text.Encoding.UTF8.GetString(File.ReadAllBytes(file))) { name = name };
                    break;
                default:
                    loaded = new TextAsset(File.ReadAllText(file)) { name = name };
                    break;
            }
            files[key] = loaded;
            return loaded;
        }

        /// <summary>The file for a Resources path; the name's case need not match the disk, as on Unity's platforms.</summary>
        static string FindFile(string relative)
        {
            var exact = Path.Combine(Root, relative);
            if (File.Exists(exact)) return exact;
            var dir = Root;
            var parts = relative.Split('/');
            for (var i = 0; i < parts.Length; i++)
            {
                if (!Directory.Exists(dir)) return null;
                var last = i == parts.Length - 1;
                var entries = last ? Directory.GetFiles(dir) : Directory.GetDirectories(dir);
                var match = entries.FirstOrDefault(e => string.Equals(Path.GetFileName(e), parts[i], StringComparison.OrdinalIgnoreCase));
                if (match == null) return null;
                dir = match;
            }
            return dir;
        }
    }
}
