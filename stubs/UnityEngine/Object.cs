// Stand-in for the Unity engine, which can't run here: the scene's objects and components, with
// only the members that the game's code calls. FrameLoop is the host's side: it runs the frames.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void DontDestroyOnLoad(Object target) { }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public static GameObject Find(string name) { return live.Find(g => g.name == name); }

        /// <summary>Adds the component and calls its Awake at once, as Unity does.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            FrameLoop.Invoke(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Collider2D : Component { }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform parent) { parent.children.Add(this); }
    }

    /// <summary>
    /// The engine's frame loop, driven by the host: each frame starts the components that have not
    /// started yet (those added meanwhile too), then updates them. As in Unity, an exception in a
    /// message is logged and the frame goes on.
    /// </summary>
    public static class FrameLoop
    {
        public static void Frame()
        {
            List<MonoBehaviour> waiting;
            while ((waiting = Behaviours().FindAll(b => !b.started)).Count > 0)
            {
                foreach (MonoBehaviour behaviour in waiting)
                {
                    behaviour.started = true;
                    Invoke(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
                Invoke(behaviour, "Update");
        }

        static List<MonoBehaviour> Behaviours()
        {
            return GameObject.live.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        }

        internal static void Invoke(Component component, string message)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                if (method != null)
                    method.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }
}
