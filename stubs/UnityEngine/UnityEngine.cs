// Stand-in for the Unity engine (UnityEngine): only the types and members that src/ and the other
// stand-ins call. The player loop that drives them is in Engine.cs.
using System.Collections;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
    }

    public class GameObject : Object
    {
        public readonly Transform transform;
        internal bool kept, destroyed;
        internal readonly System.Collections.Generic.List<Component> components = new System.Collections.Generic.List<Component>();
        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.objects.Add(this); }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// No OnEnable or OnDisable is called here, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            // Awake runs as soon as the component is added, even on an inactive object; Unity
            // waits until the object is active.
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var component in components)
                if (component is T found) return found;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition, localScale = Vector3.one;
        public Vector3 position
        {
            // A child's position is its parent's plus its local one, with the parent's scale and
            // rotation ignored, unlike Unity.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    /// <summary>A box as wide and high as its object's scale; onClick is what the scene bound to it.</summary>
    public class Collider : Behaviour { public System.Action onClick; }

    public class Material { public Color color = Color.white; }
    public class Renderer : Component { public Material material = new Material(); }
    public class SpriteRenderer : Renderer { public Color color { get => material.color; set => material.color = value; } }
    public class TextMesh : Component { public string text = ""; public Color color = Color.white; }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool mute;
        public void PlayOneShot(AudioClip clip) { if (!mute) Engine.Print("sound " + clip.name + " volume " + volume); }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.objects.Find(o => o.activeInHierarchy && o.GetComponent<Camera>() != null)?.GetComponent<Camera>();
        public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = position };
        /// <summary>
        /// Screen and world points are the same here; Unity projects through the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public struct Ray { public Vector3 origin; }
    public struct RaycastHit { public Collider collider; }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            // Only the ray's start point is tested, against the boxes taps use; its direction
            // plays no part, unlike Unity.
            hit = new RaycastHit { collider = Engine.HitAt(ray.origin) };
            return hit.collider != null;
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static bool down, up;
        internal static KeyCode? key;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// The button number is ignored; any button reads the one typed press.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => down;
        public static bool GetMouseButtonUp(int button) => up;
        public static bool GetKeyDown(KeyCode code) => key == code;
        /// <summary>
        /// True only in the frame the key was typed, not for as long as it is held as in Unity.
        /// </summary>
        public static bool GetKey(KeyCode code) => key == code;
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loadedLevel;
        public static void LoadLevel(string name) => Engine.pending = name;
        public static void LoadLevel(int index) => Engine.pending = index;
        public static void OpenURL(string url) => Engine.Print("open url " + url);
        public static void Quit() { Engine.Print("application quit"); Engine.quit = true; }
    }

    public static class Handheld { public static void Vibrate() => Engine.Print("vibrate"); }
    public static class Debug { public static void Log(object message) => Engine.Print(message.ToString()); }
    public static class Time { public static float deltaTime => 1 / 60f; }
    public static class Mathf { public static int FloorToInt(float f) => (int)System.Math.Floor(f); }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
        public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public static Color cyan => new Color(0, 1, 1);
        public override string ToString() => $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
    }
}
