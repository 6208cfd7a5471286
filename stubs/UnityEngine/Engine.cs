// Stand-in for Unity's player loop: fixed frames, Awake/Start/Update, coroutines, scenes by build
// index and name, the event system and the device effects, which are printed.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static System.IO.TextWriter Out = System.Console.Out;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<int, (string name, System.Action build)> scenes = new Dictionary<int, (string, System.Action)>();
        /// <summary>Runs after the coroutines of each frame; the tween stand-in hangs on it.</summary>
        public static event System.Action OnFrame;
        public static bool quit;
        internal static int frame, loadedLevel;
        internal static object pending;
        static readonly List<Routine> routines = new List<Routine>();

        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public int due; }

        public static void Print(string line) => Out.WriteLine(line);

        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            scenes.Clear();
            pending = null;
            quit = false;
        }

        /// <summary>
        /// A Start that returns IEnumerator is only created here and never run, while Unity would
        /// start it as a coroutine.
        /// </summary>
        internal static void Call(object target, string method) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);

        internal static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext()) { routines.Remove(routine); return; }
            var seconds = (routine.body.Current as WaitForSeconds)?.seconds ?? 0;
            // Waits count fixed frames of 1/60 s, rounded up and at least one: WaitForSeconds(0.5)
            // resumes 30 frames later; Unity counts scaled game time.
            routine.due = frame + System.Math.Max(1, (int)System.Math.Ceiling(seconds / Time.deltaTime - 0.001));
            if (!routines.Contains(routine)) routines.Add(routine);
        }

        /// <summary>The nearest (lowest z) enabled collider of an active object whose box holds the point.</summary>
        public static Collider HitAt(Vector3 point)
        {
            Collider nearest = null;
            foreach (var o in objects)
            {
                var collider = o.GetComponent<Collider>();
                Vector3 at = o.transform.position, size = o.transform.localScale;
                if (collider != null && collider.enabled && o.activeInHierarchy
                    && System.Math.Abs(point.x - at.x) <= size.x / 2 && System.Math.Abs(point.y - at.y) <= size.y / 2
                    && (nearest == null || at.z < nearest.transform.position.z))
                    nearest = collider;
            }
            return nearest;
        }

        static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy && !b.gameObject.destroyed;

        /// <summary>One frame: Start, the event system, Update, coroutines, tweens, then a pending scene load.</summary>
        public static void Step()
        {
            frame++;
            var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours)
                if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
            // A press fires the collider's onClick at once, in the down frame; a Unity UI button
            // fires its click on release.
            if (Input.down) HitAt(Input.mousePosition)?.onClick?.Invoke();
            foreach (var b in behaviours)
                if (b.started && Live(b)) Call(b, "Update");
            foreach (var routine in routines.ToList())
                if (routine.owner.gameObject.destroyed) routines.Remove(routine);
                else if (frame >= routine.due) Resume(routine);
            OnFrame?.Invoke();
            Input.down = Input.up = false;
            Input.key = null;
            if (pending != null) Load();
        }

        static void Load()
        {
            var wanted = pending;
            pending = null;
            foreach (var scene in scenes)
                if (scene.Value.name.Equals(wanted) || scene.Key.Equals(wanted))
                {
                    foreach (var o in objects) o.destroyed = !o.kept;
                    objects.RemoveAll(o => o.destroyed);
                    loadedLevel = scene.Key;
                    Print("scene loaded: " + scene.Value.name);
                    scene.Value.build();
                    return;
                }
            Print("error: scene " + wanted + " is not in the build");
        }
    }
}
