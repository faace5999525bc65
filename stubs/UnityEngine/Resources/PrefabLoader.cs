// Part of the Unity stand-in, written for this project: builds prefabs (.prefab) and ScriptableObject assets
// (.asset) from the plain JSON files of the Resources folder. A loaded prefab is dormant (no lifecycle) until
// Object.Instantiate copies it into the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static class PrefabLoader
    {
        static readonly JsonDocumentOptions Options = new JsonDocumentOptions
        {
            AllowTrailingCommas = true,
            CommentHandling = JsonCommentHandling.Skip
        };

        static readonly Dictionary<(string, Type), Type> typeCache = new Dictionary<(string, Type), Type>();
        static readonly HashSet<string> loading = new HashSet<string>();
        static bool referencesLoaded;

        /// <summary>
        /// A prefab file: <c>{"name": "Root", "active": true, "layer": 0, "tag": "Untagged", "position": [0,0,0],
        /// "rotation": [0,0,0], "scale": [1,1,1], "components": {"TypeName": {"field": value}}, "children": [ …same… ]}</c>.
        /// </summary>
        public static GameObject LoadPrefab(string json, string name, string file)
        {
            if (!loading.Add(file))
            {
                Debug.LogWarning("Prefab refers to itself while loading: " + file);
                return null;
            }
            try
            {
                using (var doc = Parse(json, file))
                {
                    var pending = new List<(Component, JsonElement)>();
                    var root = BuildNode(doc.RootElement, name, pending, file);
                    var filler = new FieldFiller(root, file);
                    foreach (var (component, values) in pending)
                    {
                        if (component is Transform t) filler.SetProperties(t, values);
                        else filler.Fill(component, values, component.gameObject, 0);
                    }
                    return root;
                }
            }
            finally
            {
                loading.Remove(file);
            }
        }

        /// <summary>An asset file: <c>{"type": "Full.Or.Short.TypeName", "fields": {"field": value}}</c>.</summary>
        public static Object LoadAsset(string json, string name, string file)
        {
            if (!loading.Add(file))
            {
                Debug.LogWarning("Asset refers to itself while loading: " + file);
                return null;
            }
            try
            {
                using (var doc = Parse(json, file))
                {
                    var rootElement = doc.RootElement;
                    if (rootElement.ValueKind != JsonValueKind.Object ||
                        !rootElement.TryGetProperty("type", out var typeName) || typeName.ValueKind != JsonValueKind.String)
                        throw new FormatException("Asset file " + file + " needs a \"type\" string.");
                    var type = FindType(typeName.GetString(), typeof(Object));
                    if (type == null || type.IsAbstract)
                    {
                        Debug.LogWarning("Asset " + file + ": no concrete type named " + typeName.GetString());
                        return null;
                    }
                    var asset = (Object) EngineLoop.CreateInstance(type);
                    asset.name = name;
                    var fields = rootElement.TryGetProperty("fields", out var f) ? f : rootElement;
                    new FieldFiller(null, file).Fill(asset, fields, null, 0, "type");
                    EngineLoop.InvokeMessage(asset, "Awake", null);
                    EngineLoop.InvokeMessage(asset, "OnEnable", null);
                    return asset;
                }
            }
            finally
            {
                loading.Remove(file);
            }
        }

        static JsonDocument Parse(string json, string file)
        {
            try
            {
                return JsonDocument.Parse(json, Options);
            }
            catch (JsonException e)
            {
                throw new FormatException("Bad JSON in " + file + ": " + e.Message, e);
            }
        }

        static GameObject BuildNode(JsonElement node, string fallbackName, List<(Component, JsonElement)> pending, string file)
        {
            if (node.ValueKind != JsonValueKind.Object) throw new FormatException("A prefab node must be a JSON object in " + file);
            var name = node.TryGetProperty("name", out var n) && n.ValueKind == JsonValueKind.String ? n.GetString() : fallbackName;
            var go = new GameObject(name, false, true);
            if (node.TryGetProperty("active", out var active) && active.ValueKind == JsonValueKind.False) go.SetActiveSilently(false);
            if (node.TryGetProperty("layer", out var layer) && layer.ValueKind == JsonValueKind.Number) go.layer = layer.GetInt32();
            if (node.TryGetProperty("tag", out var tag) && tag.ValueKind == JsonValueKind.String) go.tag = tag.GetString();

            if (node.TryGetProperty("components", out var components))
            {
                if (components.ValueKind != JsonValueKind.Object) throw new FormatException("\"components\" must be an object in " + file);
                foreach (var entry in components.EnumerateObject())
                {
                    // "Type#2" lets one object carry two components of the same type.
                    var typeName = entry.Name.Split('#')[0].Trim();
                    var type = FindType(typeName, typeof(Component));
                    if (type == null)
                    {
                        Debug.LogWarning("Prefab " + file + ": no component type named " + typeName);
                        continue;
                    }
                    if (typeof(Transform).IsAssignableFrom(type))
                    {
                        if (type == typeof(RectTransform) && !(go.transform is RectTransform)) go.ReplaceTransformWithRect();
                        pending.Add((go.transform, entry.Value));
                        continue;
                    }
                    if (type.IsAbstract)
                    {
                        Debug.LogWarning("Prefab " + file + ": component type " + typeName + " is abstract");
                        continue;
                    }
                    var component = (Component) EngineLoop.CreateInstance(type);
                    if (component is Behaviour b && entry.Value.ValueKind == JsonValueKind.Object &&
                        entry.Value.TryGetProperty("enabled", out var enabled) && enabled.ValueKind == JsonValueKind.False &&
                        SerializedFields.Of(type).All(f => f.Name != "enabled"))
                        b.SetEnabledSilently(false);
                    go.AttachDormant(component);
                    pending.Add((component, entry.Value));
                }
                AddRequired(go);
            }

            var t = go.transform;
            if (TryVector(node, "localPosition", out var pos) || TryVector(node, "position", out pos)) t.localPosition = pos;
            if (TryRotation(node, "localRotation", out var rot) || TryRotation(node, "rotation", out rot)) t.localRotation = rot;
            if (TryVector(node, "localScale", out var scale) || TryVector(node, "scale", out scale)) t.localScale = scale;

            if (node.TryGetProperty("children", out var children))
            {
                if (children.ValueKind != JsonValueKind.Array) throw new FormatException("\"children\" must be an array in " + file);
                foreach (var child in children.EnumerateArray())
                {
                    var childGo = BuildNode(child, "GameObject", pending, file);
                    t.AttachChildDormant(childGo.transform);
                }
            }
            return go;
        }

        /// <summary>Adds the components that [RequireComponent] asks for, as Unity's editor would have when the prefab was made.</summary>
        internal static void AddRequired(GameObject go)
        {
            for (var i = 1; i < go.components.Count; i++)
            {
                foreach (RequireComponent req in go.components[i].GetType().GetCustomAttributes(typeof(RequireComponent), true))
                {
                    foreach (var needed in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    {
                        if (needed == null || go.GetComponent(needed) != null) continue;
                        if (needed == typeof(RectTransform)) go.ReplaceTransformWithRect();
                        else if (!needed.IsAbstract && !typeof(Transform).IsAssignableFrom(needed))
                            go.AttachDormant((Component) EngineLoop.CreateInstance(needed));
                    }
                }
            }
        }

        static bool TryVector(JsonElement node, string key, out Vector3 value)
        {
            value = default;
            if (!node.TryGetProperty(key, out var e)) return false;
            var v = FieldFiller.Numbers(e);
            if (v == null || v.Length < 2) return false;
            value = new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0f);
            return true;
        }

        static bool TryRotation(JsonElement node, string key, out Quaternion value)
        {
            value = Quaternion.identity;
            if (!node.TryGetProperty(key, out var e)) return false;
            var v = FieldFiller.Numbers(e);
            if (v == null || v.Length < 3) return false;
            value = v.Length >= 4 ? new Quaternion(v[0], v[1], v[2], v[3]) : Quaternion.Euler(v[0], v[1], v[2]);
            return true;
        }

        /// <summary>
        /// A type by full name (preferred) or short name, among the loaded assemblies, assignable to <paramref name="baseType"/>.
        /// </summary>
        internal static Type FindType(string name, Type baseType)
        {
            var key = (name, baseType);
            if (typeCache.TryGetValue(key, out var found)) return found;
            found = Search(name, baseType);
            if (found == null && !referencesLoaded)
            {
                referencesLoaded = true;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies().ToList())
                foreach (var reference in asm.GetReferencedAssemblies())
                {
                    try
                    {
                        Assembly.Load(reference);
                    }
                    catch (Exception)
                    {
                        // An assembly that cannot load holds none of our types.
                    }
                }
                found = Search(name, baseType);
            }
            if (found != null) typeCache[key] = found;
            return found;
        }

        static Type Search(string name, Type baseType)
        {
            var candidates = new List<Type>();
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (asm.IsDynamic) continue;
                Type[] types;
                try
                {
                    types = asm.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(x => x != null).ToArray();
                }
                foreach (var t in types)
                {
                    if (t.IsGenericTypeDefinition || !baseType.IsAssignableFrom(t)) continue;
                    if (t.FullName == name || t.FullName?.Replace('+', '.') == name) return t;
                    if (t.Name == name) candidates.Add(t);
                }
            }
            if (candidates.Count > 1)
            {
                candidates = candidates.OrderBy(t => t.IsAbstract).ThenBy(t => string.IsNullOrEmpty(t.Namespace) ? 0 : 1).ToList();
                Debug.LogWarning("Several types are named " + name + "; using " + candidates[0].FullName);
            }
            return candidates.FirstOrDefault();
        }
    }

    /// <summary>Fills serialized fields from JSON values, as Unity's serializer does when it loads an object.</summary>
    internal sealed class FieldFiller
    {
        const int MaxDepth = 7;
        const int MaxPlaceholderDepth = 3;

        readonly GameObject root;
        readonly string file;

        public FieldFiller(GameObject root, string file)
        {
            this.root = root;
            this.file = file;
        }

        /// <summary>Fills the serialized fields of <paramref name="target"/> (a component, asset or serializable object).</summary>
        public void Fill(object target, JsonElement values, GameObject host, int depth, string ignoredKey = null)
        {
            var hasValues = values.ValueKind == JsonValueKind.Object;
            var fields = SerializedFields.Of(target.GetType());
            if (hasValues)
            {
                foreach (var p in values.EnumerateObject())
                {
                    if (p.Name == ignoredKey || (p.Name == "enabled" && target is Behaviour)) continue;
                    if (fields.All(f => !Matches(f, p.Name)))
                        Debug.LogWarning(file + ": " + target.GetType().Name + " has no serialized field " + p.Name);
                }
            }
            foreach (var f in fields)
            {
                var current = f.GetValue(target);
                if (hasValues && TryFind(values, f, out var element))
                {
                    f.SetValue(target, Convert(element, f.FieldType, current, host, f.Name, depth));
                }
                else
                {
                    // Placeholders are for the game's own fields: a field that a stand-in declares stays null, as in Unity.
                    var standIn = f.DeclaringType.Assembly == typeof(FieldFiller).Assembly;
                    var value = Default(current, f.FieldType, standIn ? null : host, f.Name, depth);
                    if (!ReferenceEquals(value, current)) f.SetValue(target, value);
                }
            }
        }

        /// <summary>Sets the writable properties of a Transform or RectTransform (localPosition, sizeDelta, …).</summary>
        public void SetProperties(Transform target, JsonElement values)
        {
            if (values.ValueKind != JsonValueKind.Object) return;
            foreach (var p in values.EnumerateObject())
            {
                var prop = target.GetType().GetProperty(p.Name, BindingFlags.Public | BindingFlags.Instance);
                if (prop == null || !prop.CanWrite)
                {
                    Debug.LogWarning(file + ": " + target.GetType().Name + " has no settable property " + p.Name);
                    continue;
                }
                if (prop.PropertyType == typeof(Quaternion))
                {
                    var v = Numbers(p.Value);
                    if (v != null && v.Length == 3)
                    {
                        prop.SetValue(target, Quaternion.Euler(v[0], v[1], v[2]));
                        continue;
                    }
                }
                prop.SetValue(target, Convert(p.Value, prop.PropertyType, prop.GetValue(target), target.gameObject, p.Name, 0));
            }
        }

        static bool Matches(FieldInfo f, string key) => f.Name == key || f.Name == "<" + key + ">k__BackingField";

        static bool TryFind(JsonElement values, FieldInfo f, out JsonElement element)
        {
            foreach (var p in values.EnumerateObject())
            {
                if (Matches(f, p.Name))
                {
                    element = p.Value;
                    return true;
                }
            }
            element = default;
            return false;
        }

        object Convert(JsonElement e, Type type, object current, GameObject host, string fieldName, int depth)
        {
            if (e.ValueKind == JsonValueKind.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (type.IsEnum) return ToEnum(e, type);
            if (type.IsPrimitive || type == typeof(decimal)) return ToPrimitive(e, type);
            if (typeof(Object).IsAssignableFrom(type) || type.IsInterface && e.ValueKind == JsonValueKind.String)
                return Reference(e, type, fieldName);
            if (type.IsArray)
            {
                var elementType = type.GetElementType();
                var items = Items(e, elementType, host, fieldName, depth);
                var array = Array.CreateInstance(elementType, items.Count);
                for (var i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                return array;
            }
            var listItem = ListItemType(type);
            if (listItem != null)
            {
                var list = (System.Collections.IList) EngineLoop.CreateInstance(Concrete(type, typeof(List<>), listItem));
                foreach (var item in Items(e, listItem, host, fieldName, depth)) list.Add(item);
                return list;
            }
            // Unity's serializer keeps no dictionaries, but here a dictionary field is filled from
            // a JSON object whose property names become the keys.
            var dictTypes = DictionaryTypes(type);
            if (dictTypes != null)
            {
                var dict = (System.Collections.IDictionary) EngineLoop.CreateInstance(Concrete(type, typeof(Dictionary<,>), dictTypes));
                if (e.ValueKind != JsonValueKind.Object)
                {
                    Debug.LogWarning(file + ": field " + fieldName + " needs a JSON object for its dictionary");
                    return dict;
                }
                foreach (var p in e.EnumerateObject())
                {
                    var key = ToKey(p.Name, dictTypes[0], fieldName);
                    if (key != null) dict[key] = Convert(p.Value, dictTypes[1], null, host, fieldName, depth + 1);
                }
                return dict;
            }
            if (type.IsAbstract || type.IsInterface)
            {
                Debug.LogWarning(file + ": field " + fieldName + " has abstract type " + type.Name + "; left as it was");
                return current;
            }
            var target = current ?? EngineLoop.CreateInstance(type);
            if (e.ValueKind == JsonValueKind.Object)
            {
                Fill(target, e, host, depth + 1);
                return target;
            }
            var fields = SerializedFields.Of(type);
            if (e.ValueKind == JsonValueKind.Array && type.IsValueType && fields.Length > 0)
            {
                // [x, y, z] for a Vector3, [r, g, b, a] for a Color: the fields in declaration order.
                var i = 0;
                foreach (var item in e.EnumerateArray())
                {
                    if (i >= fields.Length) break;
                    fields[i].SetValue(target, Convert(item, fields[i].FieldType, fields[i].GetValue(target), host, fields[i].Name, depth + 1));
                    i++;
                }
                return target;
            }
            // A scalar for a wrapper with one serialized field, such as a ReactiveProperty's value.
            var single = fields.Length == 1 ? fields[0] : fields.FirstOrDefault(f => string.Equals(f.Name, "value", StringComparison.OrdinalIgnoreCase));
            if (single != null)
            {
                single.SetValue(target, Convert(e, single.FieldType, single.GetValue(target), host, single.Name, depth + 1));
                Fill(target, default, host, depth + 1);
                return target;
            }
            Debug.LogWarning(file + ": field " + fieldName + " of type " + type.Name + " cannot take " + e.ValueKind);
            return current;
        }

        List<object> Items(JsonElement e, Type elementType, GameObject host, string fieldName, int depth)
        {
            var items = new List<object>();
            if (e.ValueKind != JsonValueKind.Array)
            {
                Debug.LogWarning(file + ": field " + fieldName + " needs a JSON array");
                return items;
            }
            foreach (var item in e.EnumerateArray()) items.Add(Convert(item, elementType, null, host, fieldName, depth + 1));
            return items;
        }

        object Reference(JsonElement e, Type type, string fieldName)
        {
            if (e.ValueKind != JsonValueKind.String)
            {
                Debug.LogWarning(file + ": reference field " + fieldName + " needs a path string");
                return null;
            }
            return Reference(e.GetString(), type, fieldName);
        }

        object Reference(string path, Type type, string fieldName)
        {
            var isRes = path.StartsWith("res:", StringComparison.Ordinal);
            if (isRes || ResourceStore.IsArt(type) || typeof(ScriptableObject).IsAssignableFrom(type) || type == typeof(TextAsset))
            {
                if (isRes) path = path.Substring(4);
                if (type.IsInterface)
                {
                    var prefab = ResourceStore.Load(path, typeof(GameObject)) as GameObject;
                    return prefab == null ? null : prefab.GetComponent(type);
                }
                var loaded = ResourceStore.Load(path, type);
                if (loaded == null) Debug.LogWarning(file + ": field " + fieldName + " found no resource " + path);
                return loaded;
            }
            var go = Resolve(path);
            if (go == null)
            {
                Debug.LogWarning(file + ": field " + fieldName + " refers to " + path + ", which is not in the file");
                return null;
            }
            if (type == typeof(GameObject) || type == typeof(Object)) return go;
            var component = go.GetComponent(type);
            if (component == null) Debug.LogWarning(file + ": field " + fieldName + ": " + path + " has no " + type.Name);
            return component;
        }

        GameObject Resolve(string path)
        {
            if (root == null) return null;
            var p = path.Trim().Trim('/');
            if (p == "" || p == ".") return root;
            var t = root.transform.Find(p);
            if (t == null)
            {
                var slash = p.IndexOf('/');
                var first = slash < 0 ? p : p.Substring(0, slash);
                if (first == root.name) t = slash < 0 ? root.transform : root.transform.Find(p.Substring(slash + 1));
            }
            return t?.gameObject;
        }

        /// <summary>What Unity's serializer leaves in a field the file does not mention.</summary>
        object Default(object current, Type type, GameObject host, string fieldName, int depth)
        {
            if (current != null)
            {
                if (!type.IsValueType && SerializedFields.IsSerializableData(type) && depth < MaxDepth &&
                    ListItemType(type) == null && DictionaryTypes(type) == null)
                    Fill(current, default, host, depth + 1);
                return current;
            }
            if (type == typeof(string)) return "";
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            var listItem = ListItemType(type);
            if (listItem != null) return EngineLoop.CreateInstance(Concrete(type, typeof(List<>), listItem));
            var dictTypes = DictionaryTypes(type);
            // An unmentioned dictionary field gets an empty dictionary here, though Unity's
            // serializer would leave such a field untouched.
            if (dictTypes != null) return EngineLoop.CreateInstance(Concrete(type, typeof(Dictionary<,>), dictTypes));
            // When there is a host and the depth is below MaxPlaceholderDepth, a reference field
            // the file leaves out gets a new child object named after the field. Unity leaves an
            // unassigned reference null.
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
                return host == null || depth >= MaxPlaceholderDepth || type.IsAbstract ? null : PlaceholderChild(type, host, fieldName, depth);
            // An unmentioned field whose type ResourceStore.IsArt accepts gets a placeholder here,
            // where Unity would leave the reference null.
            if (ResourceStore.IsArt(type)) return ResourceStore.CreatePlaceholder(type, fieldName);
            if (!type.IsAbstract && !type.IsInterface && SerializedFields.IsSerializableData(type) && depth < MaxDepth)
            {
                var made = EngineLoop.CreateInstance(type);
                Fill(made, default, host, depth + 1);
                return made;
            }
            return null;
        }

        /// <summary>A blank child, named after the field, carrying the component the field wants.</summary>
        object PlaceholderChild(Type type, GameObject host, string fieldName, int depth)
        {
            var child = new GameObject(fieldName, false, true);
            host.transform.AttachChildDormant(child.transform);
            if (type == typeof(GameObject)) return child;
            if (type == typeof(RectTransform)) child.ReplaceTransformWithRect();
            if (typeof(Transform).IsAssignableFrom(type)) return child.transform;
            var component = (Component) EngineLoop.CreateInstance(type);
            child.AttachDormant(component);
            PrefabLoader.AddRequired(child);
            foreach (var c in child.components.Skip(1).ToList()) Fill(c, default, child, depth + 1);
            return component;
        }

        static Type Concrete(Type declared, Type fallbackDefinition, params Type[] args)
        {
            if (!declared.IsInterface && !declared.IsAbstract) return declared;
            return fallbackDefinition.MakeGenericType(args);
        }

        static Type ListItemType(Type type)
        {
            if (type == typeof(string) || type.IsArray) return null;
            if (type.IsGenericType && type.GetGenericArguments().Length == 1)
            {
                var def = type.GetGenericTypeDefinition();
                if (def == typeof(List<>) || def == typeof(IList<>) || def == typeof(IEnumerable<>) ||
                    def == typeof(ICollection<>) || def == typeof(IReadOnlyList<>))
                    return type.GetGenericArguments()[0];
            }
            if (!typeof(System.Collections.IList).IsAssignableFrom(type)) return null;
            var ilist = type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>));
            return ilist?.GetGenericArguments()[0];
        }

        static Type[] DictionaryTypes(Type type)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IDictionary<,>)) return type.GetGenericArguments();
            if (!typeof(System.Collections.IDictionary).IsAssignableFrom(type)) return null;
            var idict = type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>));
            return idict?.GetGenericArguments();
        }

        /// <summary>A dictionary key: a string, an enum's name, a number, or the path of an object, as a reference value takes.</summary>
        object ToKey(string key, Type type, string fieldName)
        {
            if (type == typeof(string)) return key;
            if (type.IsEnum) return Enum.Parse(type, key.Replace('|', ','), true);
            if (typeof(Object).IsAssignableFrom(type) || type.IsInterface) return Reference(key, type, fieldName);
            return System.Convert.ChangeType(key, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        internal static object ToEnum(JsonElement e, Type type)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.String:
                    var s = e.GetString().Replace('|', ',');
                    return long.TryParse(s, out var n) ? Enum.ToObject(type, n) : Enum.Parse(type, s, true);
                case JsonValueKind.Number:
                    return Enum.ToObject(type, e.GetInt64());
                default:
                    throw new FormatException("An enum " + type.Name + " needs a name or a number, not " + e.ValueKind);
            }
        }

        internal static object ToPrimitive(JsonElement e, Type type)
        {
            var inv = System.Globalization.CultureInfo.InvariantCulture;
            switch (e.ValueKind)
            {
                case JsonValueKind.True:
                case JsonValueKind.False:
                    var b = e.GetBoolean();
                    return type == typeof(bool) ? b : System.Convert.ChangeType(b ? 1 : 0, type, inv);
                case JsonValueKind.String:
                    var s = e.GetString();
                    if (type == typeof(char)) return s.Length > 0 ? s[0] : '\0';
                    if (type == typeof(bool)) return bool.Parse(s);
                    return System.Convert.ChangeType(double.Parse(s, inv), type, inv);
                case JsonValueKind.Number:
                    if (type == typeof(bool)) return e.GetDouble() != 0;
                    if (type == typeof(float)) return e.GetSingle();
                    if (type == typeof(double)) return e.GetDouble();
                    if (type == typeof(decimal)) return e.GetDecimal();
                    if (type == typeof(char)) return (char) e.GetInt32();
                    if (e.TryGetInt64(out var l)) return System.Convert.ChangeType(l, type, inv);
                    if (type == typeof(ulong)) return e.GetUInt64();
                    return System.Convert.ChangeType(Math.Round(e.GetDouble()), type, inv);
                default:
                    throw new FormatException("A " + type.Name + " cannot be read from " + e.ValueKind);
            }
        }

        /// <summary>The numbers of [x, y, z] or {"x":…, "y":…, "z":…, "w":…}; null when it is neither.</summary>
        internal static float[] Numbers(JsonElement e)
        {
            if (e.ValueKind == JsonValueKind.Array)
                return e.EnumerateArray().Where(x => x.ValueKind == JsonValueKind.Number).Select(x => x.GetSingle()).ToArray();
            if (e.ValueKind != JsonValueKind.Object) return null;
            var list = new List<float>();
            foreach (var key in new[] { "x", "y", "z", "w" })
            {
                if (!e.TryGetProperty(key, out var v) || v.ValueKind != JsonValueKind.Number) break;
                list.Add(v.GetSingle());
            }
            return list.ToArray();
        }
    }
}
