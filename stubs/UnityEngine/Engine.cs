// Stand-in for the Unity engine: a scene of objects, a frame loop that calls the scripts' messages
// by name, box contacts, a click and an orthographic camera. It holds only what the scripts and the
// example call; it is not a physics engine (no gravity, no velocity integration, no pushing apart).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

        public static IEnumerable<GameObject> Live => objects.Where(o => o.activeSelf);

        internal static void Add(GameObject o) => objects.Add(o);

        public static void NewScene()
        {
            objects.Clear();
            touching.Clear();
        }

        // One frame in the engine's order: Start, one fixed step, contacts, Update, then the
        // destroyed objects leave the scene and the click is cleared.
        public static void RunFrame()
        {
            foreach (var c in Live.SelectMany(o => o.components).Where(c => !c.started).ToList())
            {
                c.started = true;
                Send(c, "Start");
            }
            // One fixed step runs per frame here, unlike Unity, which runs as many as the elapsed
            // time calls for.
            foreach (var o in Live.ToList()) o.Send("FixedUpdate");
            Contacts();
            foreach (var o in Live.ToList()) o.Send("Update");
            objects.RemoveAll(o => o.destroyed);
            Input.clicked = false;
        }

        internal static void Send(Component c, string message, params object[] args) =>
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);

        static void Contacts()
        {
            var withCollider = Live.Where(o => o.GetComponent<BoxCollider2D>() != null).ToList();
            var now = new HashSet<(GameObject, GameObject)>();
            foreach (var a in withCollider.Where(o => o.GetComponent<Rigidbody2D>() != null))
                foreach (var b in withCollider)
                    if (b != a && Touch(a, b)) now.Add((a, b));
            foreach (var (a, b) in now.Except(touching).ToList()) Collide("OnCollisionEnter2D", a, b);
            foreach (var (a, b) in touching.Except(now).ToList()) Collide("OnCollisionExit2D", a, b);
            touching = now;
        }

        static bool Touch(GameObject a, GameObject b)
        {
            Vector2 pa = a.transform.position, pb = b.transform.position;
            Vector2 sa = a.GetComponent<BoxCollider2D>().size, sb = b.GetComponent<BoxCollider2D>().size;
            return Math.Abs(pa.x - pb.x) <= (sa.x + sb.x) / 2 && Math.Abs(pa.y - pb.y) <= (sa.y + sb.y) / 2;
        }

        static void Collide(string message, GameObject a, GameObject b)
        {
            a.Send(message, new Collision2D { gameObject = b });
            b.Send(message, new Collision2D { gameObject = a });
        }
    }

    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.Live.SelectMany(o => o.components).OfType<T>().FirstOrDefault();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The clone is always active, even from an inactive original, unlike Unity, whose
            // clone keeps the original's active state.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            foreach (var c in original.components) copy.Attach((Component)c.MemberwiseClone());
            return copy;
        }

        /// <summary>
        /// Only a GameObject can be destroyed here, because a component fails the cast, unlike
        /// Unity, which removes just that component.
        /// </summary>
        public static void Destroy(Object obj) => ((GameObject)obj).destroyed = true;
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
        /// defined.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            Engine.Add(this);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Engine.Send(c, "Awake");
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal void Send(string message, params object[] args)
        {
            foreach (var c in components.ToList()) Engine.Send(c, message, args);
        }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public Vector2 position
        {
            get => gameObject.transform.position;
            set => gameObject.transform.position = value;
        }
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Camera : Component
    {
        /// <summary>
        /// Any live camera is returned whatever its tag, unlike Unity, which needs the MainCamera
        /// tag.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();

        // An 800x600 screen, origin at the bottom left, orthographic size 5: 60 pixels a world
        // unit, and the screen's centre (400,300) is the camera's point.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = gameObject.transform.position;
            return new Vector3(c.x + (p.x - 400) / 60, c.y + (p.y - 300) / 60, p.z);
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool clicked;

        /// <summary>
        /// Only button 0 can report a press here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && clicked;

        // A left click at a screen point, seen by the next frame only.
        public static void Click(Vector3 screenPoint)
        {
            mousePosition = screenPoint;
            clicked = true;
        }
    }

    public static class Time
    {
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }
}
