// Part of the Unity stand-in, written for this project: Instantiate as a deep copy of a GameObject tree.
// Serialized fields are copied; references to objects inside the copied tree point at their copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    internal static class ObjectCloner
    {
        public static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            switch (original)
            {
                case GameObject go:
                    return CloneTree(go, parent, worldPositionStays);
                case Component c:
                    var copyGo = CloneTree(c.gameObject, parent, worldPositionStays);
                    var index = c.gameObject.components.IndexOf(c);
                    return copyGo.components[index];
                case ScriptableObject so:
                    var soCopy = (ScriptableObject) EngineLoop.CreateInstance(so.GetType());
                    soCopy.name = so.name + "(Clone)";
                    CopyFields(so, soCopy, new Dictionary<Object, Object>());
                    return soCopy;
                default:
                    // A null original reaches this case and fails with a NullReferenceException at
                    // GetType, unlike Unity, which throws an ArgumentException for a null
                    // original.
                    var copy = (Object) EngineLoop.CreateInstance(original.GetType());
                    CopyFields(original, copy, new Dictionary<Object, Object>());
                    // The copy keeps the original's name here, while Unity's Instantiate adds a
                    // "(Clone)" suffix to every copy it makes.
                    copy.name = original.name;
                    return copy;
            }
        }

        static GameObject CloneTree(GameObject source, Transform parent, bool worldPositionStays)
        {
            var map = new Dictionary<Object, Object>();
            var root = CopyStructure(source, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
            }
            if (parent != null)
            {
                var local = (root.transform.localPosition, root.transform.localRotation, root.transform.localScale);
                parent.AttachChildDormant(root.transform);
                root.sceneHandle = parent.gameObject.sceneHandle;
                if (!worldPositionStays)
                {
                    root.transform.localPosition = local.localPosition;
                    root.transform.localRotation = local.localRotation;
                    root.transform.localScale = local.localScale;
                }
                else
                {
                    root.transform.position = source.transform.position;
                    root.transform.rotation = source.transform.rotation;
                }
            }
            else
            {
                root.transform.position = source.transform.position;
                root.transform.rotation = source.transform.rotation;
            }
            EngineLoop.Place(root);
            return root;
        }

        static GameObject CopyStructure(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false, true)
            {
                layer = source.layer,
                tag = source.tag,
            };
            copy.SetActiveSilently(source.activeSelf);
            if (source.transform is RectTransform) copy.ReplaceTransformWithRect();
            map[source] = copy;
            var st = source.transform;
            var ct = copy.transform;
            ct.localPosition = st.localPosition;
            ct.localRotation = st.localRotation;
            ct.localScale = st.localScale;
            if (st is RectTransform sr && ct is RectTransform cr)
            {
                cr.sizeDelta = sr.sizeDelta;
                cr.anchorMin = sr.anchorMin;
                cr.anchorMax = sr.anchorMax;
                cr.pivot = sr.pivot;
            }
            map[st] = ct;
            foreach (var c in source.components.Skip(1).Where(c => !c.isDestroyed))
            {
                var cc = (Component) EngineLoop.CreateInstance(c.GetType());
                if (c is Behaviour b) ((Behaviour) cc).SetEnabledSilently(b.enabled);
                copy.AttachDormant(cc);
                map[c] = cc;
            }
            foreach (var child in st.children)
            {
                var childCopy = CopyStructure(child.gameObject, map);
                ct.AttachChildDormant(childCopy.transform);
            }
            return copy;
        }

        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields.Of(from.GetType()))
            {
                f.SetValue(to, CopyValue(f.GetValue(from), map));
            }
            if (from is ICloneHook hook) hook.AfterClone(to);
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _:
                    return value;
            }
            var type = value.GetType();
            if (type.IsPrimitive || type.IsEnum) return value;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (var i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (type.IsGenericType && value is IList list)
            {
                var copy = (IList) Activator.CreateInstance(type);
                foreach (var item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (type.IsGenericType && value is IDictionary dict)
            {
                var copy = (IDictionary) Activator.CreateInstance(type);
                foreach (DictionaryEntry e in dict) copy[CopyValue(e.Key, map)] = CopyValue(e.Value, map);
                return copy;
            }
            if (SerializedFields.IsSerializableData(type))
            {
                var copy = EngineLoop.CreateInstance(type);
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }
    }

    /// <summary>Stand-in only: lets a library stand-in (such as a reactive property) fix itself up after a copy.</summary>
    public interface ICloneHook
    {
        void AfterClone(object copy);
    }
}
