// Part of the Unity stand-in, written for this project: which fields Unity's serializer (and Odin's) would keep.
// Instantiate and the prefab loader both copy these fields and no others.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedFields
    {
        static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

        static bool HasAttribute(FieldInfo f, string name) => f.GetCustomAttributes(true).Any(a => a.GetType().Name == name);

        public static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            if (f.IsPublic) return true;
            return HasAttribute(f, "SerializeField") || HasAttribute(f, "OdinSerializeAttribute");
        }

        /// <summary>The serialized instance fields of the type and its bases, base fields first.</summary>
        public static FieldInfo[] Of(Type type)
        {
            if (cache.TryGetValue(type, out var fields)) return fields;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
            {
                list.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(IsSerialized));
            }
            return cache[type] = list.ToArray();
        }

        /// <summary>A plain [Serializable] class or struct whose fields are copied one by one.</summary>
        public static bool IsSerializableData(Type t) =>
            !t.IsPrimitive && !t.IsEnum && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) &&
            t.IsDefined(typeof(SerializableAttribute), false) && !t.IsArray;
    }
}
