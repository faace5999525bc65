// Stand-in for Unity's UnityEngine.GameObject, written for this project: components, activation and scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed partial class GameObject : Object
    {
        static readonly List<GameObject> live = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroyOnLoad;
        internal int sceneHandle;
        bool activeSelfValue = true;

        /// <summary>Set while a prefab or a clone is being assembled; lifecycle messages wait until it is placed.</summary>
        internal bool isDormant;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var t in components) AddComponent(t);
        }

        internal GameObject(string name, bool register, bool dormant = false)
        {
            this.name = name;
            isDormant = dormant;
            sceneHandle = SceneManager.ActiveHandle;
            var t = new Transform();
            t.Attach(this);
            components.Add(t);
            if (register) live.Add(this);
        }

        internal static IEnumerable<GameObject> AllLive() => live.Where(g => !g.isDestroyed && !g.isDormant).ToList();

        internal static void Register(GameObject go)
        {
            if (!live.Contains(go)) live.Add(go);
        }

        internal static void Unregister(GameObject go) => live.Remove(go);

        public Transform transform => (Transform) components[0];

        public GameObject gameObject => this;

        /// <summary>
        /// Any value is kept in this stub; Unity reports an error for a layer outside 0..31.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// Any string is accepted in this stub, unlike Unity, which throws when the tag is not
        /// defined.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool CompareTag(string value) => tag == value;

        public bool activeSelf => activeSelfValue;

        public bool activeInHierarchy => !isDestroyed && !isDormant && activeSelfValue &&
                                         (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            var before = HierarchyActivity();
            activeSelfValue = value;
            EngineLoop.OnActivityChanged(before);
        }

        internal List<(GameObject go, bool active)> HierarchyActivity()
        {
            var list = new List<(GameObject, bool)>();
            foreach (var t in transform.SelfAndDescendants()) list.Add((t.gameObject, t.gameObject.activeInHierarchy));
            return list;
        }

        public T AddComponent<T>() where T : Component => (T) AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform) || componentType == typeof(RectTransform))
            {
                if (componentType == typeof(RectTransform) && !(transform is RectTransform)) ReplaceTransformWithRect();
                return transform;
            }
            if (componentType.IsAbstract) throw new ArgumentException("Cannot add an abstract component: " + componentType);
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (var needed in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (needed != null && !needed.IsAbstract && GetComponent(needed) == null) AddComponent(needed);
                }
            }
            var component = (Component) EngineLoop.CreateInstance(componentType);
            component.Attach(this);
            components.Add(component);
            EngineLoop.OnComponentAdded(component);
            return component;
        }

        internal void ReplaceTransformWithRect()
        {
            var old = transform;
            var rect = new RectTransform();
            rect.CopyFrom(old);
            rect.Attach(this);
            components[0] = rect;
        }

        /// <summary>Adds a component without running its lifecycle; used when assembling prefabs and clones.</summary>
        internal void AttachDormant(Component component)
        {
            component.Attach(this);
            components.Add(component);
        }

        public T GetComponent<T>() => (T) (object) GetComponent(typeof(T));

        public Component GetComponent(Type type) =>
            components.FirstOrDefault(c => !c.isDestroyed && type.IsInstanceOfType(c));

        public T[] GetComponents<T>() => GetComponents(typeof(T)).Cast<T>().ToArray();

        public Component[] GetComponents(Type type) =>
            components.Where(c => !c.isDestroyed && type.IsInstanceOfType(c)).ToArray();

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive) =>
            (T) (object) GetComponentInChildren(typeof(T), includeInactive);

        public Component GetComponentInChildren(Type type, bool includeInactive) =>
            GetComponentsInChildren(type, includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) =>
            transform.SelfAndDescendants()
                .Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.GetComponents(type))
                .ToArray();

        public T GetComponentInParent<T>() => (T) (object) GetComponentInParent(typeof(T));

        /// <summary>
        /// Inactive objects are searched too in this stub; Unity's overload without includeInactive
        /// skips them.
        /// </summary>
        public Component GetComponentInParent(Type type)
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            var received = false;
            foreach (var c in components.ToList())
            {
                if (c is MonoBehaviour mb && !c.isDestroyed)
                {
                    received |= EngineLoop.InvokeMessage(mb, methodName, value);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }
}

namespace UnityEngine
{
    public sealed partial class GameObject
    {
        /// <summary>Sets activeSelf without running OnEnable/OnDisable; used while assembling dormant objects.</summary>
        internal void SetActiveSilently(bool value) => activeSelfValue = value;
    }
}
