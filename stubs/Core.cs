// Stand-in for the Unity engine, written from its callers in src/ and example/: objects, components,
// transforms and the small engine services the scripts call. Frames, messages and timers run in Simulation.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies the object tree; references inside the copy point at the copy's own parts.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var source = original as GameObject ?? ((Component)(object)original).gameObject;
            var copy = Clone(source, null, map);
            foreach (var (from, to) in map)
                if (from is Component component && from is not Transform)
                    for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
                        foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            var value = field.GetValue(from);
                            field.SetValue(to, value != null && map.TryGetValue(value, out var inCopy) ? inCopy : value);
                        }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var to in map.Values)
                if (to is MonoBehaviour behaviour) Simulation.Awake(behaviour);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            go.SetActive(source.activeSelf);
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.rotation = source.transform.rotation;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var component in source.components.Where(c => c is not Transform))
                map[component] = go.Add((Component)Activator.CreateInstance(component.GetType()), false);
            foreach (var child in source.transform.children)
                Clone(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>Removes the object and its children at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => Simulation.Destroy(obj);

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Simulation.Live().SelectMany(go => go.components.Prepend<object>(go)).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool inScene;
        internal bool destroyed;
        public bool activeSelf { get; private set; } = true;

        /// <summary>Made while a scene is loaded, the object is in that scene; made before any, it is an asset (a prefab).</summary>
        public GameObject(string name)
        {
            this.name = name;
            inScene = Simulation.Register(this);
            transform = Add(new Transform(), false);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() => Add(new T(), true);

        public Component AddComponent(Type type) => Add((Component)Activator.CreateInstance(type), true);

        internal T Add<T>(T component, bool awake) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (awake && component is MonoBehaviour behaviour) Simulation.Awake(behaviour);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
            {
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        public static GameObject FindWithTag(string tag) => Simulation.Live().FirstOrDefault(go => go.tag == tag);

        public static GameObject Find(string name) => Simulation.Live().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>Throws when there are fewer children, as the engine does.</summary>
        public Transform GetChild(int index) => children[index];

        /// <summary>Moves the transform; the objects here are not rotated, so self space is world space.</summary>
        public void Translate(Vector3 translation) => position += translation;
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the routine to its first yield now; WaitForSeconds resumes it after that much game time.</summary>
        public void StartCoroutine(IEnumerator routine) => Simulation.StartCoroutine(this, routine);

        /// <summary>Calls the method by name after time seconds, then every repeatRate seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Simulation.InvokeRepeating(this, methodName, time, repeatRate);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public enum RuntimeInitializeLoadType { BeforeSceneLoad }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
        public RuntimeInitializeLoadType loadType { get; }
        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) => this.loadType = loadType;
    }

    public static class Time
    {
        public static float deltaTime => Simulation.step;
    }

    public enum KeyCode { Q }

    public static class Input
    {
        internal static KeyCode? pressed, down;

        /// <summary>True in the one frame after the key was pressed.</summary>
        public static bool GetKeyDown(KeyCode key) => down == key;

        /// <summary>The player presses a key (the host's side of the keyboard).</summary>
        public static void Press(KeyCode key) => pressed = key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>Set by Quit; the host ends its loop on it.</summary>
        public static bool hasQuit { get; internal set; }

        public static void Quit() => hasQuit = true;
    }
}
