// Stand-in for the Unity engine (written from the scripts' calls, not the engine's code): objects,
// components and the lifecycle messages, run frame by frame by the host through EngineHost.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            return GameObject.scene.Where(g => includeInactive || g.activeSelf)
                .SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // The engine calls its messages by name, private or not, on the script's own class or a base.
        internal void Send(string message)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, flags, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            scene.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            // As the engine's serializer does, public string fields start empty rather than null.
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.FieldType == typeof(string) && field.GetValue(component) == null)
                    field.SetValue(component, "");
            }
            // A RectTransform takes the place of the plain Transform.
            if (component is Transform newTransform)
            {
                components.Remove(transform);
                transform = newTransform;
            }
            components.Add(component);
            if (activeSelf && component is MonoBehaviour behaviour)
                Enable(behaviour);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public void SetActive(bool value)
        {
            if (value == activeSelf)
                return;
            activeSelf = value;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (value)
                    Enable(behaviour);
                else if (behaviour.enabled)
                    behaviour.Send("OnDisable");
            }
        }

        static void Enable(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                behaviour.Send("Awake");
            }
            if (behaviour.enabled)
                behaviour.Send("OnEnable");
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }

        // The rotation as Euler angles in degrees, as LeanTween.rotate sets it.
        public Vector3 eulerAngles { get; set; }
    }

    public class RectTransform : Transform { }

    /// <summary>
    /// The host's part of the engine: its player loop, one call a frame, and the input it delivers.
    /// </summary>
    public static class EngineHost
    {
        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds;
            Input.down.UnionWith(Input.pressed);
            Input.pressed.Clear();
            foreach (MonoBehaviour behaviour in Running())
            {
                if (!behaviour.started && behaviour.gameObject.activeSelf)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                if (behaviour.started && behaviour.gameObject.activeSelf)
                    behaviour.Send("Update");
            }
            global::LeanTween.Update();
            Input.down.Clear();
        }

        /// <summary>Presses a key; Input.GetKeyDown sees it in the next frame only.</summary>
        public static void PressKey(KeyCode key) { Input.pressed.Add(key); }

        /// <summary>Delivers a pointer event as the event system does: to each component of an active
        /// object that handles it.</summary>
        public static void Send<THandler>(GameObject target, Action<THandler> deliver) where THandler : class
        {
            if (!target.activeSelf)
                return;
            foreach (THandler handler in target.components.OfType<THandler>().ToList())
                deliver(handler);
        }

        static List<MonoBehaviour> Running()
        {
            return GameObject.scene.Where(g => g.activeSelf)
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute { }
}
