// Stand-in for the Unity engine: the frame loop, scenes, time, input and the other static services.
// A host registers a builder for each scene, loads the first, then sets keys and the pointer and
// steps frames. Nothing is rendered; the host reads what is shown from the objects themselves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What a host calls to drive the engine. Not part of Unity's own surface.</summary>
    public static class Engine
    {
        /// <summary>Each frame advances game time by this fixed step, in seconds.</summary>
        public const float FrameTime = 0.025f;

        internal static List<GameObject> roots = new List<GameObject>();
        internal static double now, levelStart;
        internal static string nextScene;

        static HashSet<GameObject> kept = new HashSet<GameObject>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<Timer> timers = new List<Timer>();
        static List<KeyValuePair<double, Object>> doomed = new List<KeyValuePair<double, Object>>();
        static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        static bool loading;
        static int frame;
        static GameObject hovered;

        class Timer
        {
            public double due;
            public int frame;
            public MonoBehaviour owner;
            public string method;
            public float repeat;
            public IEnumerator routine;
        }

        /// <summary>Set by Application.Quit.</summary>
        public static bool Quitting { get; internal set; }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Takes a built object and its children out of the scene, to serve as a prefab.</summary>
        public static void KeepOutOfScene(GameObject prefab) { roots.Remove(prefab); }

        /// <summary>Forgets every object, scene, asset, timer and input, and sets time back to zero.</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToList())
                Kill(go);
            kept.Clear();
            scenes.Clear();
            timers.Clear();
            doomed.Clear();
            Resources.assets.Clear();
            Input.Release();
            now = levelStart = 0;
            frame = 0;
            nextScene = null;
            hovered = null;
            Quitting = false;
            Cursor.current = null;
        }

        /// <summary>Replaces the scene now, keeping the objects marked DontDestroyOnLoad.</summary>
        public static void Load(string name)
        {
            foreach (GameObject go in roots.Where(g => !kept.Contains(g)).ToList())
                Kill(go);
            levelStart = now;
            hovered = null;
            Application.loadedLevelName = name;
            loading = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject go in roots.ToList())
                Wake(go);
        }

        /// <summary>One frame: Start for new components, mouse messages, Update, due Invokes and
        /// coroutines, then the destroys and the scene load that the frame asked for.</summary>
        public static void Step()
        {
            now += FrameTime;
            frame++;
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (!mb.started && mb.enabled)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            MouseMessages();
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.started && mb.enabled && mb && mb.gameObject.activeInHierarchy)
                    Call(mb, "Update");
            }
            RunTimers();
            Input.EndFrame();
            foreach (var pair in doomed.Where(d => d.Key <= now + 1e-6).ToList())
            {
                doomed.Remove(pair);
                Kill(pair.Value);
            }
            if (nextScene != null)
            {
                string scene = nextScene;
                nextScene = null;
                Load(scene);
            }
        }

        /// <summary>Steps frames for this many seconds of game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
                Step();
        }

        /// <summary>The active objects of the scene, parents before their children.</summary>
        public static IEnumerable<GameObject> Active()
        {
            foreach (GameObject root in roots.ToArray())
                foreach (GameObject go in Active(root))
                    yield return go;
        }

        static IEnumerable<GameObject> Active(GameObject go)
        {
            if (go.destroyed || !go.activeSelf)
                yield break;
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject g in Active(child.gameObject))
                    yield return g;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Active().SelectMany(go => go.components.ToArray()).OfType<MonoBehaviour>().ToList();
        }

        internal static void KeepOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            kept.Add(go.transform.root.gameObject);
        }

        /// <summary>Awake for the components that come alive with this object, unless a scene is
        /// being built (then they wake when it is done) or the object is a prefab.</summary>
        internal static void Wake(GameObject go)
        {
            if (loading || !roots.Contains(go.transform.root.gameObject) || !go.activeSelf)
                return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!mb.awoken)
                {
                    mb.awoken = true;
                    Call(mb, "Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
                Wake(child.gameObject);
        }

        internal static void Destroy(Object obj, float t)
        {
            doomed.Add(new KeyValuePair<double, Object>(now + t, obj));
        }

        static void Kill(Object obj)
        {
            var go = obj as GameObject;
            var component = obj as Component;
            if (obj == null)
                return;
            if (go != null)
            {
                if (go.transform.parent != null)
                    go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
                kept.Remove(go);
                MarkDestroyed(go);
            }
            else if (component != null)
                component.gameObject.components.Remove(component);
            obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
                c.destroyed = true;
            foreach (Transform child in go.transform.children)
                MarkDestroyed(child.gameObject);
        }

        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = field.GetValue(pair.Key);
                    Object mapped;
                    field.SetValue(pair.Value, value is Object && map.TryGetValue((Object)value, out mapped) ? mapped : value);
                }
            }
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Wake(copy);
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            if (parent != null)
                go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var component = (Component)Activator.CreateInstance(c.GetType(), true);
                component.gameObject = go;
                go.components.Add(component);
                map[c] = component;
            }
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, go.transform, map);
            return go;
        }

        internal static void Schedule(MonoBehaviour owner, float delay, string method, float repeat, IEnumerator routine)
        {
            timers.Add(new Timer { due = now + delay, frame = frame, owner = owner, method = method, repeat = repeat, routine = routine });
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return;
            }
            var wait = routine.Current as WaitForSeconds;
            Schedule(owner, wait == null ? 0 : wait.seconds, null, 0, routine);
        }

        static void RunTimers()
        {
            Timer t;
            while ((t = timers.Where(x => x.frame < frame && x.due <= now + 1e-6).OrderBy(x => x.due).FirstOrDefault()) != null)
            {
                timers.Remove(t);
                if (t.owner == null)
                    continue;
                if (t.routine != null)
                {
                    if (t.owner.gameObject.activeInHierarchy)
                        Resume(t.owner, t.routine);
                    continue;
                }
                Call(t.owner, t.method);
                if (t.repeat > 0)
                {
                    t.due += t.repeat;
                    t.frame = frame;
                    timers.Add(t);
                }
            }
        }

        /// <summary>OnMouseEnter and OnMouseExit when the object under the pointer changes, and
        /// OnMouseDown when the left button goes down on it.</summary>
        static void MouseMessages()
        {
            GameObject over = null;
            RaycastHit hit;
            if (Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
                over = hit.transform.gameObject;
            if (over != hovered)
            {
                if (hovered != null)
                    Send(hovered, "OnMouseExit");
                if (over != null)
                    Send(over, "OnMouseEnter");
                hovered = over;
            }
            if (over != null && Input.GetMouseButtonDown(0))
                Send(over, "OnMouseDown");
        }

        static void Send(GameObject go, string message)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                if (mb.enabled)
                    Call(mb, message);
        }

        /// <summary>Calls a method with no parameters by name, private ones and those declared in a
        /// base class included. An exception is written out and the frame goes on, as in Unity.</summary>
        internal static void Call(MonoBehaviour mb, string name)
        {
            var key = new KeyValuePair<Type, string>(mb.GetType(), name);
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = mb.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = method;
            }
            try
            {
                if (method != null)
                    method.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return Engine.FrameTime; } }

        /// <summary>Seconds since the current scene was loaded.</summary>
        public static float timeSinceLevelLoad { get { return (float)(Engine.now - Engine.levelStart); } }
    }

    public static class Application
    {
        /// <summary>Replaces the scene at the end of this frame.</summary>
        public static void LoadLevel(string name) { Engine.nextScene = name; }

        public static void Quit() { Engine.Quitting = true; }

        public static string loadedLevelName { get; internal set; }
    }

    public enum KeyCode { A, B, D, E, S, W, Space }

    /// <summary>Keys and mouse buttons held, and the pointer. A host holds keys with SetKey and points
    /// the mouse at an object with PointAt, which puts mousePosition where Camera.main sees it.</summary>
    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static bool[] buttons = new bool[3], clicked = new bool[3];

        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
        public static bool GetMouseButton(int button) { return buttons[button]; }
        public static bool GetMouseButtonDown(int button) { return clicked[button]; }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down && held.Add(key))
                pressed.Add(key);
            if (!down)
                held.Remove(key);
        }

        public static void SetMouseButton(int button, bool down)
        {
            clicked[button] |= down && !buttons[button];
            buttons[button] = down;
        }

        /// <summary>Puts the pointer on the object as the main camera sees it; with null, off every object.</summary>
        public static void PointAt(GameObject go)
        {
            mousePosition = go == null ? new Vector3(0, 1e6f, 0) : Camera.main.WorldToScreenPoint(go.transform.position);
        }

        internal static void EndFrame()
        {
            pressed.Clear();
            clicked = new bool[3];
        }

        internal static void Release()
        {
            held.Clear();
            EndFrame();
            buttons = new bool[3];
            mousePosition = Vector3.zero;
        }
    }

    public static class Resources
    {
        internal static List<KeyValuePair<string, Object>> assets = new List<KeyValuePair<string, Object>>();

        /// <summary>Registers an asset under a Resources path, for the host.</summary>
        public static void Add(string path, Object asset) { assets.Add(new KeyValuePair<string, Object>(path, asset)); }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return assets.Where(a => a.Key == path || a.Key.StartsWith(path + "/")).Select(a => a.Value).OfType<T>().ToArray();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Gizmos
    {
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}
