// Stand-in for the Unity engine (UnityEngine), which is a host program that is not rebuilt here.
// It holds only the members that the game's scripts use; Player.cs plays the engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the few UnityEngine types the game touches; most members act like Unity's, with the
    /// differences noted below.
    /// </summary>
    public class Object
    {
        internal bool m_destroyed;

        public string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object x, Object y)
        {
            bool xDead = (object)x == null || x.m_destroyed;
            bool yDead = (object)y == null || y.m_destroyed;
            return xDead || yDead ? xDead && yDead : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object obj)
        {
            if (obj == null)
                return;
            // Takes effect at once here, while Unity delays destruction until the end of the
            // current frame's Update loop.
            obj.m_destroyed = true;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                GameObject.s_all.Remove(go);
                foreach (Component c in go.m_components)
                    c.m_destroyed = true;
                return;
            }
            Component component = obj as Component;
            if (component != null)
                component.gameObject.m_components.Remove(component);
        }

        // There are no scene loads here, so every object already lives until it is destroyed.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static Object Instantiate(Object original)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            // On a component this copies only that component, still attached to the same
            // GameObject, whereas Unity clones the whole GameObject and returns the matching
            // component.
            return original.Clone();
        }

        internal virtual Object Clone()
        {
            return (Object)MemberwiseClone();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }

        public void SetParent(Transform p)
        {
            parent = p;
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Player.s_coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_all = new List<GameObject>();
        internal readonly List<Component> m_components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform();
            Attach(transform);
            s_all.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>Awake runs at once, as in Unity.</summary>
        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            Attach(component);
            Player.Send(component, "Awake");
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            m_components.Add(component);
        }

        public static GameObject Find(string name)
        {
            return s_all.FirstOrDefault(go => go.activeSelf && go.name == name);
        }

        internal override Object Clone()
        {
            // The copy keeps the same name and gets no Awake calls, whereas Unity adds (Clone) to
            // the name and wakes its components.
            GameObject copy = new GameObject(name);
            foreach (Component c in m_components.Where(c => !(c is Transform)))
                copy.Attach((Component)c.Clone());
            return copy;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>The text file at that path under the program's Resources folder, extension left off.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(file);
            string found = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(file) + ".*").FirstOrDefault() : null;
            return found == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(found) };
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>Set by the host's side; a device starts on its local network.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed here, while Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public class GUIStyle
    {
    }

    public static class GUI
    {
        /// <summary>Draws a button; true once after Player.Click, as a tap on it.</summary>
        public static bool Button(Rect position, string text)
        {
            Player.s_drawn.Add(text);
            bool tapped = Player.s_click;
            Player.s_click = false;
            return tapped;
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }
}
