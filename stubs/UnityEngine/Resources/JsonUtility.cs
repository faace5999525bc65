// Stand-in for Unity's UnityEngine.JsonUtility, written for this project: public and [SerializeField] fields of
// [Serializable] classes and structs, lists and arrays, enums as numbers; no dictionaries, no object references.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        const int MaxDepth = 10;
        static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var type = obj.GetType();
            if (!IsObjectType(type) && !typeof(Object).IsAssignableFrom(type)) return "{}";
            using (var stream = new MemoryStream())
            {
                var options = new JsonWriterOptions
                {
                    Indented = prettyPrint,
                    IndentSize = 4,
                    Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
                };
                using (var writer = new Utf8JsonWriter(stream, options))
                {
                    WriteObject(writer, obj, type, 0);
                }
                return System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static T FromJson<T>(string json) => (T) FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (string.IsNullOrEmpty(json)) return null;
            if (typeof(MonoBehaviour).IsAssignableFrom(type) || typeof(ScriptableObject).IsAssignableFrom(type))
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            var target = EngineLoop.CreateInstance(type);
            FromJsonOverwrite(json, target);
            return target;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (objectToOverwrite == null) throw new ArgumentNullException(nameof(objectToOverwrite));
            if (string.IsNullOrEmpty(json)) return;
            JsonDocument doc;
            try
            {
                doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip });
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
            using (doc)
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
                ReadObject(doc.RootElement, objectToOverwrite, 0);
            }
        }

        // ---- writing --------------------------------------------------------------------------------------------

        static void WriteObject(Utf8JsonWriter w, object obj, Type type, int depth)
        {
            w.WriteStartObject();
            if (depth < MaxDepth)
            {
                foreach (var f in Fields(type))
                {
                    if (!IsSupported(f.FieldType)) continue;
                    w.WritePropertyName(f.Name);
                    WriteValue(w, f.GetValue(obj), f.FieldType, depth);
                }
            }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, object value, Type type, int depth)
        {
            if (type == typeof(string))
            {
                w.WriteStringValue((string) value ?? "");
                return;
            }
            if (type.IsEnum)
            {
                w.WriteNumberValue(System.Convert.ToInt64(value));
                return;
            }
            if (type.IsPrimitive)
            {
                WritePrimitive(w, value);
                return;
            }
            var element = ElementType(type);
            if (element != null)
            {
                w.WriteStartArray();
                if (value != null)
                {
                    foreach (var item in (IEnumerable) value) WriteValue(w, item, element, depth + 1);
                }
                w.WriteEndArray();
                return;
            }
            // A null serializable object is written as a fresh one, as Unity never leaves them null.
            WriteObject(w, value ?? EngineLoop.CreateInstance(type), type, depth + 1);
        }

        static void WritePrimitive(Utf8JsonWriter w, object value)
        {
            switch (value)
            {
                case bool b: w.WriteBooleanValue(b); break;
                case float f when float.IsFinite(f): w.WriteNumberValue(f); break;
                case double d when double.IsFinite(d): w.WriteNumberValue(d); break;
                case float f: w.WriteStringValue(f.ToString(System.Globalization.CultureInfo.InvariantCulture)); break;
                case double d: w.WriteStringValue(d.ToString(System.Globalization.CultureInfo.InvariantCulture)); break;
                case char c: w.WriteNumberValue(c); break;
                case ulong u: w.WriteNumberValue(u); break;
                default: w.WriteNumberValue(System.Convert.ToInt64(value)); break;
            }
        }

        // ---- reading --------------------------------------------------------------------------------------------

        static void ReadObject(JsonElement e, object target, int depth)
        {
            var fields = Fields(target.GetType());
            foreach (var p in e.EnumerateObject())
            {
                FieldInfo field = null;
                foreach (var f in fields)
                {
                    if (f.Name == p.Name) { field = f; break; }
                }
                if (field == null || !IsSupported(field.FieldType)) continue;
                if (TryRead(p.Value, field.FieldType, field.GetValue(target), depth, out var value)) field.SetValue(target, value);
            }
        }

        static bool TryRead(JsonElement e, Type type, object current, int depth, out object value)
        {
            value = null;
            try
            {
                if (type == typeof(string))
                {
                    if (e.ValueKind == JsonValueKind.Null) return false;
                    value = e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
                    return true;
                }
                if (type.IsEnum)
                {
                    if (e.ValueKind != JsonValueKind.Number && e.ValueKind != JsonValueKind.String) return false;
                    value = FieldFiller.ToEnum(e, type);
                    return true;
                }
                if (type.IsPrimitive)
                {
                    if (e.ValueKind == JsonValueKind.Null || e.ValueKind == JsonValueKind.Object || e.ValueKind == JsonValueKind.Array) return false;
                    value = FieldFiller.ToPrimitive(e, type);
                    return true;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException || ex is InvalidCastException)
            {
                return false;
            }
            var element = ElementType(type);
            if (element != null)
            {
                if (e.ValueKind != JsonValueKind.Array) return false;
                var items = new List<object>();
                foreach (var item in e.EnumerateArray())
                    items.Add(TryRead(item, element, null, depth + 1, out var v) ? v : Blank(element));
                if (type.IsArray)
                {
                    var array = Array.CreateInstance(element, items.Count);
                    for (var i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                    value = array;
                }
                else
                {
                    var list = (IList) EngineLoop.CreateInstance(type);
                    foreach (var item in items) list.Add(item);
                    value = list;
                }
                return true;
            }
            if (e.ValueKind != JsonValueKind.Object || depth >= MaxDepth) return false;
            var target = current ?? NewObject(type);
            ReadObject(e, target, depth + 1);
            value = target;
            return true;
        }

        static object Blank(Type type)
        {
            if (type == typeof(string)) return "";
            if (type.IsValueType) return Activator.CreateInstance(type);
            return NewObject(type);
        }

        /// <summary>As Unity: a class without a parameterless constructor is made without running any constructor.</summary>
        static object NewObject(Type type) =>
            type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? EngineLoop.CreateInstance(type)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);

        // ---- which types Unity's JSON serializer handles --------------------------------------------------------

        /// <summary>Unity's own serialized fields: Odin's [OdinSerialize] alone does not count here.</summary>
        static List<FieldInfo> Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var cached)) return cached;
            var list = fieldCache[type] = new List<FieldInfo>();
            foreach (var f in SerializedFields.Of(type))
            {
                if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) list.Add(f);
            }
            return list;
        }

        static bool IsObjectType(Type type) =>
            !type.IsPrimitive && !type.IsEnum && type != typeof(string) && !type.IsArray && !type.IsAbstract && !type.IsInterface &&
            type.IsDefined(typeof(SerializableAttribute), false) && !typeof(IEnumerable).IsAssignableFrom(type);

        static Type ElementType(Type type)
        {
            if (type.IsArray) return type.GetArrayRank() == 1 ? type.GetElementType() : null;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return type.GetGenericArguments()[0];
            return null;
        }

        static bool IsSupported(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string)) return true;
            // Object and delegate fields are skipped both when writing and when reading, whereas
            // Unity's JsonUtility writes an Object reference field as its instance ID.
            if (typeof(Object).IsAssignableFrom(type) || typeof(Delegate).IsAssignableFrom(type)) return false;
            var element = ElementType(type);
            if (element != null) return ElementType(element) == null && IsSupported(element);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>)) return false;
            return IsObjectType(type);
        }
    }
}
