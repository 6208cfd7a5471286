// Plays Unity's part: creates the objects that live across scenes, registers the scenes, opens
// "HomeScreen", then runs the frames that the typed commands ask for.
using System;
using UnityEngine;

public static class Game
{
    static void Main()
    {
        Start();
        // Reading stops at end of input, at a line that trims to "quit", or once Application.Quit
        // has set Engine.quit.
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit";)
            Run(line);
    }

    public static void Start()
    {
        // Reset empties the objects, coroutines, scenes and pending load, so a second Start, as
        // each test makes, begins from nothing.
        Engine.Reset();
        var keep = new GameObject("SoundManager");
        var clips = keep.AddComponent<SoundClips>();
        // Every AudioClip field gets a clip named after the field, so the printed sound lines name
        // the field, e.g. "sound jailSound".
        foreach (var field in typeof(SoundClips).GetFields())
            if (field.FieldType == typeof(AudioClip)) field.SetValue(clips, new AudioClip { name = field.Name });
        // AddComponent runs SoundManager's Awake at once, which keeps this object, and with it
        // SoundClips and the source, across scene loads; Sfx is only set after that Awake.
        keep.AddComponent<SoundManager>().Sfx = keep.AddComponent<AudioSource>();
        new GameObject("AdMob").AddComponent<AdMobScript>();
        Scenes.Register();
        // LoadLevel only records the wanted scene; the Step after it runs one frame and builds
        // HomeScreen at its end, so the home screen's Start waits for the next command's frame.
        Application.LoadLevel("HomeScreen");
        Engine.Step();
    }

    public static void Run(string line)
    {
        // Runs of spaces are dropped; an empty line leaves no words and falls to the help text.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length > 0 ? words[0] : "")
        {
            // A tap is two frames: the press, in which the engine clicks what lies under the
            // point, then the release.
            case "tap" when At(words, 1) is Vector3 point:
                Frame(point, down: true);
                Frame(point, up: true);
                break;
            case "drag" when At(words, 1) is Vector3 from && At(words, 2) is Vector3 to:
                Frame(from, down: true);
                // Moves at most 0.5 per frame and lands exactly on the target: from (0,0) to
                // (1.2,0) gives frames at 0.5, 1.0 and 1.2; equal ends give no move frames.
                for (var d = Vector3.Distance(from, to); d > 0; d = Vector3.Distance(from, to))
                    Frame(from = d <= 0.5f ? to : from + (to - from) * (0.5f / d));
                Frame(to, up: true);
                break;
            case "key" when words.Length > 1 && Enum.TryParse(words[1], out KeyCode key):
                Input.key = key;
                Engine.Step();
                break;
            case "wait" when words.Length > 1 && float.TryParse(words[1], out var seconds):
                // Rounds to the nearest 60 Hz frame: 0.3 s is 18 frames, 0.04 s is 2; zero or less
                // runs none.
                for (int i = Mathf.FloorToInt(seconds * 60 + 0.5f); i > 0; i--) Engine.Step();
                break;
            case "show":
                foreach (var o in Engine.objects)
                    if (o.activeInHierarchy) Engine.Print(Describe(o));
                break;
            default:
                // Guards that fail land here too, e.g. a tap on a name with no active object.
                Engine.Print("no such command or object: " + line + "\ncommands: tap NAME | tap X Y | drag NAME X Y | drag NAME TARGET | key Escape | wait SECONDS | show | quit");
                break;
        }
    }

    /// <summary>The point that words[i] names: an active object's place, or X Y.</summary>
    static Vector3? At(string[] words, int i)
    {
        // Two numbers from i are tried first; only otherwise is words[i] looked up as a name, so
        // "drag NAME X Y" finds NAME, then reads X Y.
        if (words.Length > i + 1 && float.TryParse(words[i], out var x) && float.TryParse(words[i + 1], out var y))
            return new Vector3(x, y, 0);
        // Find only sees active objects, so a hidden or absent name gives null and the command
        // falls to the help text.
        var o = words.Length > i ? GameObject.Find(words[i]) : null;
        if (o == null) return null;
        var at = o.transform.position;
        // z is dropped; the hit test compares only x and y.
        return new Vector3(at.x, at.y, 0);
    }

    static void Frame(Vector3 at, bool down = false, bool up = false)
    {
        Input.mousePosition = at;
        Input.down = down;
        Input.up = up;
        Engine.Step();
    }

    static string Describe(GameObject o)
    {
        var text = o.name + " at " + o.transform.position + " scale " + o.transform.localScale;
        if (o.GetComponent<Renderer>() is Renderer renderer) text += " color " + renderer.material.color;
        if (o.GetComponent<TextMesh>() is TextMesh mesh) text += " text \"" + mesh.text + "\" color " + mesh.color;
        if (o.GetComponent<ParticleSystem>() is ParticleSystem particles && particles.isPlaying) text += " playing";
        if (o.GetComponent<Collider>() is Collider collider) text += collider.enabled ? " collider on" : " collider off";
        return text;
    }
}
