// Stand-in for the Unity engine (UnityEngine and UnityEngine.SceneManagement): only the members that
// the scripts in src/ and the start in host/ use. Frames run in simulated time, and each change a
// player would see or hear is printed as one line, "object: what changed".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The player loop: scenes, frames, coroutines, trigger contacts and the printed screen.</summary>
    public static class Engine
    {
        public const double FrameTime = 0.1;
        public static TextWriter Out = Console.Out;
        public static List<GameObject> all = new List<GameObject>();
        public static (string name, Action build)[] scenes;
        public static double time;
        internal static int pending = -1;
        static bool quiet;
        static List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        class Routine { public MonoBehaviour owner; public IEnumerator it; public double due; }

        public static void Print(string who, string what)
        {
            if (!quiet) Out.WriteLine(who + ": " + what);
        }

        /// <summary>Destroys everything, the kept objects too, and forgets time, input and saved values.</summary>
        public static void Reset()
        {
            foreach (var g in all.ToArray()) Object.DestroyImmediate(g);
            routines.Clear();
            contacts.Clear();
            PlayerPrefs.values.Clear();
            time = 0;
            pending = -1;
            Input.mouseDown = Input.mouseUp = Input.held = Input.escape = false;
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the scene quietly.</summary>
        public static void Load(int index)
        {
            Out.WriteLine("Scene: \"" + scenes[index].name + "\" loads");
            foreach (var g in all.ToArray()) if (!g.kept) Object.DestroyImmediate(g);
            quiet = true;
            try { scenes[index].build(); } finally { quiet = false; }
        }

        /// <summary>The enabled components of a kind on active objects.</summary>
        static List<T> Enabled<T>() where T : Behaviour =>
            all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().Where(b => b.enabled).ToList();

        /// <summary>One frame: trigger contacts, Start, Update, due coroutines, then a pending scene load.</summary>
        public static void Step()
        {
            time += FrameTime;
            Physics();
            foreach (var b in Enabled<MonoBehaviour>()) if (b && !b.started) { b.started = true; b.Call("Start"); }
            foreach (var b in Enabled<MonoBehaviour>()) if (b) b.Call("Update");
            foreach (var r in routines.ToArray())
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (time >= r.due - 1e-6) Resume(r);
            if (pending >= 0) { int i = pending; pending = -1; Load(i); }
            Input.mouseDown = Input.mouseUp = Input.escape = false;
        }

        internal static void Start(MonoBehaviour owner, IEnumerator it)
        {
            var r = new Routine { owner = owner, it = it };
            routines.Add(r);
            Resume(r);
        }

        static void Resume(Routine r)
        {
            try
            {
                if (r.it.MoveNext()) r.due = time + ((r.it.Current as WaitForSeconds)?.seconds ?? 0);
                else routines.Remove(r);
            }
            catch (Exception e) { routines.Remove(r); Out.WriteLine("Exception: " + e.Message); }
        }

        /// <summary>Two enabled colliders on active objects touch when their circles of radius 0.5 overlap.</summary>
        static void Physics()
        {
            var on = Enabled<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < on.Count; i++)
                for (int j = i + 1; j < on.Count; j++)
                {
                    Vector3 a = on[i].transform.position, b = on[j].transform.position;
                    if ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) < 1) now.Add((on[i], on[j]));
                }
            foreach (var p in contacts.Except(now).ToList()) Touch("OnTriggerExit2D", p);
            foreach (var p in now.Except(contacts).ToList()) Touch("OnTriggerEnter2D", p);
            contacts = now;
        }

        static void Touch(string message, (Collider2D a, Collider2D b) p)
        {
            if (!p.a || !p.b) return;
            foreach (var s in p.a.gameObject.components.OfType<MonoBehaviour>().ToList()) s.Call(message, p.b);
            foreach (var s in p.b.gameObject.components.OfType<MonoBehaviour>().ToList()) s.Call(message, p.a);
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

        /// <summary>
        /// Casts to GameObject, so a component passed here throws InvalidCastException, where Unity
        /// destroys just that component.
        /// </summary>
        public static void DestroyImmediate(Object o)
        {
            var g = (GameObject)o;
            if (g.destroyed) return;
            g.destroyed = true;
            foreach (Transform child in g.transform.children) DestroyImmediate(child.gameObject);
            foreach (var c in g.components) { c.destroyed = true; (c as MonoBehaviour)?.Call("OnDestroy"); }
            Engine.all.Remove(g);
        }

        /// <summary>
        /// Also casts to GameObject; Unity accepts a component too and keeps its object.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool kept, activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Unlike Unity, no OnEnable or OnDisable is called; the change is only printed.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Engine.Print(name, value ? "shown" : "hidden");
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }

        /// <summary>
        /// Awake runs at once even on an inactive object, and no OnEnable follows. Unity waits for
        /// the object to be active and calls OnEnable after Awake.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            (c as MonoBehaviour)?.Call("Awake");
            return c;
        }

        public static GameObject Find(string name) => Engine.all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            // Unity calls a script's OnEnable or OnDisable here; this stub calls only Switched,
            // which prints.
            set { if (on != value) { on = value; Switched(); } }
        }
        internal virtual void Switched() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Calls the script's own message method, if it has one; an exception is printed, as Unity logs it.</summary>
        internal void Call(string message, params object[] args)
        {
            var m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { m?.Invoke(this, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Engine.Out.WriteLine("Exception: " + e.InnerException.Message); }
        }

        public void StartCoroutine(IEnumerator routine) => Engine.Start(this, routine);
    }

    public class Transform : Component
    {
        /// <summary>
        /// Plain fields: moving a parent leaves its children where they are, unlike Unity, where a
        /// child moves with its parent.
        /// </summary>
        public Vector3 position, localEulerAngles;
        internal List<Transform> children = new List<Transform>();
        Transform up;

        public Transform parent
        {
            get => up;
            // Setting null throws NullReferenceException here, where Unity detaches the transform.
            // Re-parenting doesn't remove the transform from the old parent's children.
            set { up = value; value.children.Add(this); }
        }

        public Transform GetChild(int index) => children[index];

        public void Rotate(Vector3 by) =>
            localEulerAngles = new Vector3(localEulerAngles.x + by.x, localEulerAngles.y + by.y, localEulerAngles.z + by.z);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public void Normalize()
        {
            float length = (float)Math.Sqrt(x * x + y * y);
            if (length > 1e-5f) { x /= length; y /= length; }
            else x = y = 0;
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Color
    {
        public static Color black => new Color();
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

        public bool Contains(Vector3 p) => Math.Abs(p.x - center.x) <= size.x / 2
            && Math.Abs(p.y - center.y) <= size.y / 2 && Math.Abs(p.z - center.z) <= size.z / 2;
    }

    public class MeshRenderer : Component
    {
        public Bounds bounds;
    }

    /// <summary>Screen and world coordinates are the same here, with z = 0.</summary>
    public class Camera
    {
        public static Camera main = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x, p.y, 0);
    }

    public enum KeyCode { Escape }

    /// <summary>The start sets the pointer and the keys for each frame; a press, a release and a key last one frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool mouseDown, mouseUp, held, escape;

        public static void Press(Vector3 at) { mousePosition = at; mouseDown = held = true; }
        public static void Release() { mouseUp = true; held = false; }
        public static void Escape() => escape = true;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        public static bool GetButton(string name) => name == "Fire1" && held;
        /// <summary>
        /// Ignores the key: any key asked for reports the escape flag.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => escape;
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void Save() { }
    }

    public static class Time
    {
        /// <summary>
        /// Nothing reads it here: frames and WaitForSeconds always advance 0.1 s, whereas in Unity
        /// a time scale of 0 holds WaitForSeconds back.
        /// </summary>
        public static float timeScale = 1;
    }

    public static class Debug
    {
        /// <summary>
        /// A null message throws here, where Unity logs the text Null. While a scene builds, Print
        /// shows nothing.
        /// </summary>
        public static void Log(object message) => Engine.Print("Debug", message.ToString());
    }

    public static class Application
    {
        /// <summary>Every scene is local, so it is always fully loaded.</summary>
        public static float GetStreamProgressForLevel(int level) => 1;
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Animation : Behaviour
    {
        public void Play() => Engine.Print(gameObject.name, "plays its animation");
        public void Play(string animation) => Engine.Print(gameObject.name, "plays " + animation);
        public void Stop() => Engine.Print(gameObject.name, "animation stops");
    }

    public class ParticleSystem : Component
    {
        public void Play() => Engine.Print(gameObject.name, "particles play");
        public void Stop() => Engine.Print(gameObject.name, "particles stop");
    }

    /// <summary>A named placeholder with no sound in it; it lasts one second.</summary>
    public class AudioClip : Object
    {
        public float length = 1;
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>A named placeholder with no picture in it.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    /// <summary>A clip plays until it ends or is stopped.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        double end;
        float level = 1;

        public bool isPlaying => Engine.time < end;

        public float volume
        {
            get => level;
            set { level = value; Engine.Print(gameObject.name, "volume " + value.ToString(CultureInfo.InvariantCulture)); }
        }

        public void Play()
        {
            end = Engine.time + clip.length;
            Engine.Print(gameObject.name, "plays " + clip.name);
        }

        public void Stop()
        {
            if (isPlaying) Engine.Print(gameObject.name, "sound stops");
            end = 0;
        }

        /// <summary>
        /// Disabling only prints here; isPlaying stays true, whereas Unity stops the playing clip.
        /// </summary>
        internal override void Switched() => Engine.Print(gameObject.name, enabled ? "sound on" : "sound off");
    }

    public class Collider2D : Behaviour { }
    public class CircleCollider2D : Collider2D { }
    public class EdgeCollider2D : Collider2D { }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>A load happens at the end of the frame; the last one asked for in a frame wins.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int index) => Engine.pending = index;
        public static void LoadScene(string name) => Engine.pending = Array.FindIndex(Engine.scenes, s => s.name == name);
    }
}
