// Stand-in for the Unity engine, which these machines lack: objects, components, the hierarchy and its messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Every field of each component is copied as it stands and then remapped. References into
        /// the copied hierarchy point at the copies, arrays and List&lt;&gt; fields get new
        /// instances, and other objects stay shared with the original. Unity copies only serialized
        /// fields and gives serializable class fields their own copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, map);
            foreach (Object o in map.Values)
            {
                if (!(o is Component c)) continue;
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(Engine.Declared))
                        f.SetValue(c, Map(f.GetValue(c), map));
                if (c is MonoBehaviour b) b.wasAwoken = b.isRunning = b.wasStarted = false;
            }
            copy.name = source.name + "(Clone)";
            copy.transform.parent = null;
            Engine.roots.Add(copy);
            Engine.Refresh(copy);
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.activeSelf);
            map[source] = copy;
            foreach (Component c in source.components)
            {
                var clone = (Component)c.MemberwiseClone();
                map[c] = clone;
                copy.components.Add(clone);
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, map);
            return copy;
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Map(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Map(item, map));
                return copy;
            }
            return value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool wasAwoken, isRunning, wasStarted;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        internal GameObject(string name, bool active)
        {
            this.name = name;
            activeSelf = active;
        }

        public GameObject(string name) : this(name, true)
        {
            // A new GameObject gets a RectTransform here, where Unity gives a plain Transform, so
            // GetComponent<RectTransform> finds one on every object.
            components.Add(new RectTransform { gameObject = this });
            Engine.roots.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; private set; }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Engine.Refresh(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Refresh(this);
            return component;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// The position is stored as set and does not follow the parent, unlike Unity's world
        /// position.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Transform parent { get; internal set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent)
        {
            if (this.parent == null) Engine.roots.Remove(gameObject);
            else this.parent.children.Remove(this);
            this.parent = parent;
            if (parent == null) Engine.roots.Add(gameObject);
            else parent.children.Add(this);
            Engine.Refresh(gameObject);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }

    public static class Engine
    {
        internal const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool unloading;

        public static IReadOnlyList<GameObject> Roots => roots;

        public static void RunFrame()
        {
            List<MonoBehaviour> running = All().Where(b => b.isRunning).ToList();
            foreach (MonoBehaviour b in running)
                if (b.isRunning && !b.wasStarted)
                {
                    b.wasStarted = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in running)
                if (b.isRunning) Send(b, "Update");
        }

        public static void UnloadScene()
        {
            unloading = true;
            List<MonoBehaviour> all = All();
            foreach (MonoBehaviour b in all)
                if (b.isRunning)
                {
                    b.isRunning = false;
                    Send(b, "OnDisable");
                }
            foreach (MonoBehaviour b in all)
                if (b.wasAwoken) Send(b, "OnDestroy");
            roots.Clear();
            unloading = false;
        }

        static List<MonoBehaviour> All()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in roots) Collect(go, list);
            return list;
        }

        static void Collect(GameObject go, List<MonoBehaviour> list)
        {
            list.AddRange(go.components.OfType<MonoBehaviour>());
            foreach (Transform child in go.transform.children) Collect(child.gameObject, list);
        }

        internal static void Refresh(GameObject go)
        {
            if (unloading) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (go.activeInHierarchy && !b.isRunning)
                {
                    if (!b.wasAwoken)
                    {
                        b.wasAwoken = true;
                        Send(b, "Awake");
                        if (b.isRunning || !go.activeInHierarchy) continue;
                    }
                    b.isRunning = true;
                    Send(b, "OnEnable");
                }
                else if (!go.activeInHierarchy && b.isRunning)
                {
                    b.isRunning = false;
                    Send(b, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        static void Send(MonoBehaviour b, string message)
        {
            if (!methods.TryGetValue((b.GetType(), message), out MethodInfo method))
            {
                for (Type t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, Declared, Type.EmptyTypes);
                methods[(b.GetType(), message)] = method;
            }
            // An exception thrown by a message reaches the caller and stops the messages after it;
            // Unity logs it and goes on.
            method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
