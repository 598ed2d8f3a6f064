// Stand-in for the Unity engine's objects, components, messages and frame loop: only what the
// game's scripts call, so they run outside Unity's player. EngineHost is the host's entry.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        bool destroyed;

        public string name { get; set; }

        // As in Unity, an object that was destroyed tests false.
        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        public static void Destroy(Object o)
        {
            // Destruction takes effect at once here, where Unity defers it to the end of the
            // frame.
            if (o)
            {
                o.destroyed = true;
                o.OnDestroyed();
            }
        }

        internal virtual void OnDestroyed()
        {
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get; private set; }
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public void SetActive(bool value)
        {
            // Activating wakes only this object's own components, since the stub has no hierarchy,
            // and deactivating sends no OnDisable as Unity does.
            activeSelf = value;
            if (value)
                foreach (Component c in components.ToArray())
                    c.Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (activeSelf)
                c.Wake();
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T)
                    return (T)c;
            return null;
        }

        internal override void OnDestroyed()
        {
            scene.Remove(this);
            foreach (Component c in components)
                Destroy(c);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual void Wake()
        {
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// Parent is a plain field here, so a child's activity and frames do not follow its parent
        /// as they do in Unity.
        /// </summary>
        public Transform parent;
    }

    public class MonoBehaviour : Component
    {
        bool awoken;
        bool started;

        internal override void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
        }

        internal void Send(string message)
        {
            if (message == "Start")
            {
                if (started)
                    return;
                started = true;
            }
            // The scripts declare their messages private, so they are found by reflection.
            MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (m != null)
                m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        internal static float unscaledDeltaTime;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("warning: " + message);
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    /// <summary>
    /// What Unity's player does around the scripts: the host calls Frame once a frame, and Reset to
    /// drop every object, as loading a new scene does.
    /// </summary>
    public static class EngineHost
    {
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.unscaledDeltaTime = seconds;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.scene.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is AudioSource)
                        ((AudioSource)c).Advance(seconds);
                    else if (c is MonoBehaviour && go.activeSelf)
                        behaviours.Add((MonoBehaviour)c);
                }
            }
            // FixedUpdate runs once per frame here, while Unity runs it at its fixed timestep,
            // which can be zero or several times in one frame.
            foreach (string message in new[] { "Start", "FixedUpdate", "Update" })
                foreach (MonoBehaviour b in behaviours)
                    if (b && b.gameObject.activeSelf)
                        b.Send(message);
        }

        public static void Reset()
        {
            // Objects are only dropped from the list and none is destroyed, unlike a Unity scene
            // load.
            GameObject.scene.Clear();
        }
    }
}
