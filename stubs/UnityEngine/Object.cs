// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour):
// names, tags, layers, active state, components, Find, Instantiate (a deep copy that re-points references
// inside the copy) and Destroy at frame end, after which the object compares equal to null as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objName;
        [NonSerialized] static int nextId;
        [NonSerialized] readonly int id = ++nextId;

        public virtual string name { get => objName; set => objName = value; }
        public int GetInstanceID() => id;
        internal Object ShallowCopy() => (Object)MemberwiseClone();
        /// <summary>
        /// This stub writes the short type name, as in "Box (Transform)"; Unity writes the full
        /// type name, as in "Box (UnityEngine.Transform)".
        /// </summary>
        public override string ToString() => $"{name} ({GetType().Name})";

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b)
        {
            bool la = Alive(a), lb = Alive(b);
            if (!la || !lb) return la == lb;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && !Alive(this);
        public override int GetHashCode() => id;

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Clone(original, position, rotation);

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t)
        {
            if (!obj) return;
            if (t <= 0) Engine.QueueDestroy(obj);
            else Engine.After(t, () => Engine.QueueDestroy(obj));
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.SceneObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.Where(type.IsInstanceOfType).Cast<Object>())
                .Where(o => !(o is Behaviour b) || b.enabled).ToList();
            var arr = (Object[])Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) arr[i] = found[i];
            return arr;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfFlag = true;
        [NonSerialized] internal bool isAsset;
        [NonSerialized] internal bool keepOnLoad;
        [NonSerialized] internal bool awakened;
        [NonSerialized] internal readonly long order = Engine.NextOrder();
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when a tag is set that is not defined
        /// in the project's tag list.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// This stub stores any int; Unity rejects a layer outside 0 to 31 with an error.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            components_Add(new Transform());
            Engine.Register(this);
            foreach (Type t in components) AddComponent(t);
        }

        void components_Add(Component c) { c.gameObject = this; components.Add(c); Engine.Changed(); }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfFlag;
        [NonSerialized] int activeAt = -1;
        [NonSerialized] bool active;
        public bool activeInHierarchy
        {
            get
            {
                if (activeAt == Engine.changes) return active;
                activeAt = Engine.changes;
                active = !destroyed;
                for (Transform t = transform; t != null && active; t = t.parentT) active = t.gameObject.activeSelfFlag;
                return active;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            var wasActive = activeInHierarchy;
            activeSelfFlag = value;
            Engine.Changed();
            if (!wasActive && activeInHierarchy) Engine.Activate(this);
            else if (wasActive && !activeInHierarchy) Engine.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            if (c is Transform t) { ReplaceTransform(t); return t; }
            Cloner.Defaults(c);
            components_Add(c);
            Engine.Added(c);
            return c;
        }

        // A UI object's RectTransform takes the place of its Transform, as in Unity.
        void ReplaceTransform(Transform t)
        {
            Transform old = transform;
            t.gameObject = this;
            t.localPosition = old.localPosition; t.localRotation = old.localRotation; t.localScale = old.localScale;
            t.parentT = old.parentT;
            if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = t;
            foreach (var child in old.children) { child.parentT = t; t.children.Add(child); }
            components[0] = t;
            Engine.Changed();
        }
        internal void AddClonedComponent(Component c) { if (c is Transform) { c.gameObject = this; components[0] = c; Engine.Changed(); } else components_Add(c); }
        internal void RemoveComponent(Component c) { components.Remove(c); Engine.Changed(); }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);
        public T[] GetComponents<T>() => components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            transform.SelfAndDescendants().Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.GetComponents<T>()).ToArray();
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parentT)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null && t.gameObject.activeInHierarchy) return c;
            }
            return default;
        }

        public void SendMessage(string methodName) => SendMessage(methodName, Messages.NoValue, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, Messages.NoValue, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            if (!Messages.Send(this, methodName, value, false) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError($"SendMessage {methodName} has no receiver!");
        }
        public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, Messages.NoValue, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, object value) => BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            bool any = false;
            foreach (Transform t in transform.SelfAndDescendants().ToList())
                if (t.gameObject.activeInHierarchy) any |= Messages.Send(t.gameObject, methodName, value, false);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError($"BroadcastMessage {methodName} has no receiver!");
        }

        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                string[] parts = name.TrimStart('/').Split('/');
                foreach (var root in Engine.SceneObjects().Where(g => g.transform.parentT == null && g.name == parts[0] && g.activeInHierarchy))
                {
                    Transform t = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, whereas Unity throws a
        /// UnityException for it.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject { get => go; internal set => go = value; }
        public Transform transform => go?.transform;
        public override string name { get => go?.name; set { go.name = value; } }
        public string tag { get => go.tag; set => go.tag = value; }

        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();

        public void SendMessage(string methodName) => go.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
        public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => go.SendMessage(methodName, value, options);
        public void BroadcastMessage(string methodName) => go.BroadcastMessage(methodName);
        public void BroadcastMessage(string methodName, object value) => go.BroadcastMessage(methodName, value);
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) => go.BroadcastMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool enabledFlag = true;
        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (go != null && go.activeInHierarchy && this is MonoBehaviour mb && mb.awakened)
                    Engine.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => enabled && go != null && go.activeInHierarchy;
    }

    // Calls a method by name on every MonoBehaviour of an object, as SendMessage does.
    internal static class Messages
    {
        internal static readonly object NoValue = new object();
        static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

        internal static MethodInfo[] Methods(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out var ms)) return ms;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod && !list.Any(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
                        list.Add(m);
            return cache[(type, name)] = list.ToArray();
        }

        // Sends to every active object in the scene, as Unity's callbacks (OnLevelWasLoaded, the network's) go.
        internal static void SendToAll(string name, object value)
        {
            foreach (var g in Engine.SceneObjects())
                if (g.activeInHierarchy) Send(g, name, value, false);
        }

        // Picks the overload that takes the value; a parameterless method takes a call that passes a value, and a
        // call that passes none gives a method's parameter its default (the game's SendMessage(name, 0) calls rely on it).
        internal static bool Send(GameObject go, string name, object value, bool onlyEnabled)
        {
            bool received = false;
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || c.destroyed || (onlyEnabled && !mb.enabled)) continue;
                var ms = Methods(c.GetType(), name);
                if (ms.Length == 0) continue;
                received = true;
                MethodInfo pick = null; object[] args = null;
                foreach (var m in ms)
                {
                    var ps = m.GetParameters();
                    if (ps.Length == 1 && value != NoValue && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
                    { pick = m; args = new[] { value }; break; }
                }
                if (pick == null) pick = ms.FirstOrDefault(m => m.GetParameters().Length == 0);
                if (pick == null && value == NoValue) { pick = ms[0]; args = new object[] { null }; }
                if (pick == null)
                {
                    Debug.LogError($"Failed to call function {name} of class {c.GetType().Name}: a {value?.GetType().Name ?? "null"} does not fit {ms[0].GetParameters()[0].ParameterType.Name}");
                    continue;
                }
                Engine.Invoke(mb, pick, args ?? Array.Empty<object>());
            }
            return received;
        }
    }
}
