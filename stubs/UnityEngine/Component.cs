// Stand-in for Unity's Component, Behaviour, MonoBehaviour and ScriptableObject, written for this project.
using System;

namespace UnityEngine
{
    public partial class Component : Object
    {
        GameObject owner;

        internal void Attach(GameObject go) => owner = go;

        public GameObject gameObject => owner;

        public Transform transform => owner?.transform;

        public string tag
        {
            get => owner.tag;
            set => owner.tag = value;
        }

        public bool CompareTag(string value) => owner.CompareTag(value);

        public T GetComponent<T>() => owner.GetComponent<T>();
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => owner.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => owner.GetComponentsInChildren<T>(includeInactive);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => owner.GetComponentsInChildren(type, includeInactive);
        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();

        public void SendMessage(string methodName) => owner.SendMessage(methodName);
    }

    public partial class Behaviour : Component
    {
        bool enabledValue = true;

        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                EngineLoop.OnEnabledChanged(this, value);
            }
        }

        public bool isActiveAndEnabled => enabledValue && gameObject != null && gameObject.activeInHierarchy && !isDestroyed;
    }

    public partial class MonoBehaviour : Behaviour { }

    public partial class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T) CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject) EngineLoop.CreateInstance(type);
            so.name = "";
            EngineLoop.InvokeMessage(so, "Awake", null);
            EngineLoop.InvokeMessage(so, "OnEnable", null);
            return so;
        }
    }
}

namespace UnityEngine
{
    public partial class Behaviour
    {
        /// <summary>Sets enabled without running OnEnable/OnDisable; used while assembling dormant objects.</summary>
        internal void SetEnabledSilently(bool value) => enabledValue = value;
    }
}
