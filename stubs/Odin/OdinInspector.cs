// Replacement for Odin Inspector (Sirenix.OdinInspector), written for this project: the editor attributes do nothing
// and the serialized bases are plain.
using System;
using UnityEngine;

namespace Sirenix.OdinInspector
{
    /// <summary>Shows a method as a button in Odin's inspector; nothing here.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class ButtonAttribute : Attribute
    {
    }

    /// <summary>A MonoBehaviour whose fields Odin serializes; fields marked [OdinSerialize] are kept like [SerializeField] ones.</summary>
    public abstract class SerializedMonoBehaviour : MonoBehaviour
    {
    }

    /// <summary>A ScriptableObject whose fields Odin serializes; fields marked [OdinSerialize] are kept like [SerializeField] ones.</summary>
    public abstract class SerializedScriptableObject : ScriptableObject
    {
    }
}
