// The start: plays the Unity engine player's part for the game's scripts. It loads the first
// scene, builds each scene a level load asks for, runs the frames and takes commands from
// standard input (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Parses the flags, then runs the command loop. A flag that takes a value reads the next
    /// argument and skips it with i++. An unknown flag returns 2 before prefs are loaded or any
    /// scene is built.
    /// </summary>
    static int Main(string[] args)
    {
        string prefs = "playerprefs.txt";
        for (int i = 0; i < args.Length; i++)
        {
            // The next argument, or null when the flag is the last one. For example, "--prefs"
            // given last leaves prefs null.
            string value = i + 1 < args.Length ? args[i + 1] : null;
            switch (args[i])
            {
                case "--prefs": prefs = value; i++; break;
                case "--seed": UnityEngine.Random.seed = int.Parse(value); i++; break;
                case "--android": GooglePlayDownloader.runningOnAndroid = true; break;
                case "--obb-dir": GooglePlayDownloader.expansionFilePath = value; i++; break;
                case "--obb-url": Scenes.obbUrl = value; i++; break;
                case "--stats-url": Scenes.statsUrl = value; i++; break;
                case "--offline": Application.offline = true; break;
                default:
                    Console.Error.WriteLine("unknown flag: " + args[i]);
                    return 2;
            }
        }
        // Scenes.Register fills Engine.scenes, including the "Loader" entry that the next line
        // asks for, so it must run before LoadLevel. One frame runs before input is read, so the
        // first command sees the loader scene.
        PlayerPrefs.Load(prefs);
        Scenes.Register();
        Engine.LoadLevel("Loader");
        Engine.Frame();

        string line;
        // The loop ends at the end of input or once Application.quitting is set. Each command is
        // echoed with "> " before it runs. Only format, index and argument errors are reported
        // here, and the loop goes on after them; any other exception leaves Main.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try
            {
                Run(line);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine("bad command: " + line + " (" + e.Message + ")");
            }
        }
        // OnApplicationQuit is broadcast before PlayerPrefs.Save, so values written by quit
        // handlers are saved.
        Engine.Broadcast("OnApplicationQuit");
        PlayerPrefs.Save();
        return 0;
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same whatever the machine's locale is.
    /// </summary>
    static float F(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Stops early if a frame sets Application.quitting.
    /// </summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count && !Application.quitting; i++) Engine.Frame();
    }

    /// <summary>
    /// rest is the line after the first word, trimmed, so names with spaces such as "Enemy Stat"
    /// stay whole. A missing argument such as a bare "frames" raises IndexOutOfRangeException,
    /// which Main reports.
    /// </summary>
    static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = line.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "frames":
                Frames(int.Parse(words[1]));
                break;
            case "wait":
                // Seconds are turned into frames at 60 per second: "wait 1.5" runs 90 frames, and
                // "wait 0.01" rounds to 1.
                Frames((int)Math.Round(F(words[1]) * 60));
                break;
            case "click":
                // Three words where the first parses as a number mean GUI coordinates. Anything
                // else is a name for Find. "click Enemy Stat" also has three words, but "Enemy"
                // fails TryParse, so Find("Enemy Stat") is used.
                Vector2? point = words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                    ? new Vector2(x, F(words[2])) : Find(rest);
                if (point == null)
                {
                    Console.WriteLine("nothing named " + rest + " is shown");
                    break;
                }
                GUI.Click(point.Value);
                // GUI points have their origin at the top left. The mouse position is flipped to
                // Screen.height - y, so a click at y 100 on a 480-high screen becomes 380.
                Input.Set(new Touch[0], true, new Vector3(point.Value.x, Screen.height - point.Value.y, 0));
                Frames(2);
                break;
            case "touch":
                // Fingers are separated by ';', each given as "phase x y [dx dy]". The phase name
                // ignores case. The delta is read only when at least five words are given,
                // otherwise it is zero. For example: "moved 100 200 5 0; stationary 300 200".
                Touch[] touches = rest.Split(';').Select(finger =>
                {
                    string[] p = finger.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    return new Touch
                    {
                        phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), p[0], true),
                        position = new Vector2(F(p[1]), F(p[2])),
                        deltaPosition = p.Length > 4 ? new Vector2(F(p[3]), F(p[4])) : new Vector2(0, 0),
                        deltaTime = Time.frameTime
                    };
                }).ToArray();
                Input.Set(touches, false, Vector3.zero);
                Frames(1);
                break;
            case "type":
                GUI.Type(rest);
                break;
            case "focus":
                Engine.Broadcast("OnApplicationFocus", bool.Parse(words[1]));
                break;
            case "show":
                foreach (GUI.Record r in GUI.drawn.Where(r => r.visible))
                {
                    Console.WriteLine("gui " + r.kind + " \"" + r.text.Replace("\n", "\\n") + "\" " + r.rect + (r.value != null ? " = " + r.value : ""));
                }
                foreach (GameObject go in Engine.scene.ToArray())
                {
                    Vector2? at = ColliderPoint(go);
                    if (at != null) Console.WriteLine("collider " + go.name + " at " + at.Value);
                }
                break;
            case "objects":
                // Lists only active objects. A Behaviour or Collider whose enabled is false is
                // marked "(disabled)".
                foreach (GameObject go in Engine.scene.ToArray().Where(g => g.activeInHierarchy))
                {
                    Console.WriteLine(go.name + " " + go.transform.position + " [" + string.Join(", ", go.GetComponents<Component>().Select(c =>
                        c.GetType().Name + (c is Behaviour b && !b.enabled || c is Collider k && !k.enabled ? " (disabled)" : ""))) + "]");
                }
                break;
            case "inspect":
                // Exact name match, and the first such object in scene order wins.
                GameObject target = Engine.scene.FirstOrDefault(g => g.name == rest);
                if (target == null)
                {
                    Console.WriteLine("no object named " + rest);
                    break;
                }
                foreach (Component c in target.GetComponents<Component>()) Inspect(c);
                break;
            case "gizmos":
                Engine.DrawGizmos();
                foreach (string g in Gizmos.lines) Console.WriteLine("gizmo " + g);
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>
    /// A visible GUI record with exactly this text comes first. OrderBy on a bool puts false before
    /// true, so a control that is not a Label, Box or Texture beats one that is. The point returned
    /// is its rect's centre. Otherwise it takes the first object of that name whose collider is on
    /// screen.
    /// </summary>
    static Vector2? Find(string text)
    {
        GUI.Record record = GUI.drawn.Where(r => r.visible && r.text == text).OrderBy(r => r.kind == "Label" || r.kind == "Box" || r.kind == "Texture").FirstOrDefault();
        if (record != null) return new Vector2(record.rect.x + record.rect.width / 2, record.rect.y + record.rect.height / 2);
        foreach (GameObject go in Engine.scene.ToArray())
        {
            Vector2? at = go.name == text ? ColliderPoint(go) : null;
            if (at != null) return at;
        }
        return null;
    }

    /// <summary>The GUI point (origin top left) of a visible collider's centre, if it is on screen.</summary>
    static Vector2? ColliderPoint(GameObject go)
    {
        // Returns null without a main camera, or for an inactive object, no collider or a disabled
        // collider. A z of 0 or less puts the point behind the camera. Screen y is flipped: y 100
        // on a 480-high screen gives GUI y 380.
        Camera cam = Camera.main;
        if (cam == null || !go.activeInHierarchy || go.collider == null || !go.collider.enabled) return null;
        Vector3 p = cam.WorldToScreenPoint(go.transform.position);
        if (p.z <= 0 || p.x < 0 || p.x >= Screen.width || p.y < 0 || p.y >= Screen.height) return null;
        return new Vector2((float)Math.Round(p.x), (float)Math.Round(Screen.height - p.y));
    }

    /// <summary>
    /// Walks from the component's own type up toward MonoBehaviour for scripts, or Component
    /// otherwise, and stops before it. It prints the public instance fields and readable,
    /// non-indexed properties that each level declares.
    /// </summary>
    static void Inspect(Component c)
    {
        Console.WriteLine(c.GetType().Name + ":");
        Type stop = c is MonoBehaviour ? typeof(MonoBehaviour) : typeof(Component);
        for (Type t = c.GetType(); t != stop && t != null; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                Console.WriteLine("  " + f.Name + " = " + Show(f.GetValue(c)));
            }
            foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (p.CanRead && p.GetIndexParameters().Length == 0) Console.WriteLine("  " + p.Name + " = " + Show(p.GetValue(c)));
            }
        }
    }

    /// <summary>
    /// The string test comes before IEnumerable because a string is enumerable. Unity objects print
    /// their name, or "null" when the object tests false. Collections print recursively.
    /// </summary>
    static string Show(object value)
    {
        if (value is string s) return "\"" + s + "\"";
        if (value is UnityEngine.Object o) return o ? o.name : "null";
        if (value is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
        return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
