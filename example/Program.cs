/*
 * Reads commands from standard input, one a line, steps the engine frame by frame to carry each
 * out, and prints a status line after it. The static constructor hooks Scenes.Build to scene loads
 * before Main asks for the first scene, so every load fills the scene with objects. The quitting
 * hook stops both the read loop and any frame run in progress. Status and Show read the live
 * objects back, Show by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

/// <summary>
/// The host: loads a scene, then plays it from typed commands, one a line, printing a status line after each.
/// </summary>
public static class Program
{
    /// <summary>
    /// Frames stepped since the last Load; only Frames advances it.
    /// </summary>
    static int frame;
    static bool quit;

    static Program()
    {
        // Invariant culture makes float parsing and the F2 formatting in status lines use a dot
        // whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        // Subscribed before any load, so even the first scene gets its objects built.
        SceneManager.sceneLoaded += Scenes.Build;
        Application.quitting += () => quit = true;
    }

    public static void Main(string[] args)
    {
        // The optional first argument is a scene build index; without one, scene 0 loads.
        Load(args.Length > 0 ? int.Parse(args[0]) : 0);
        Console.WriteLine(Status());
        // Ends on end of input or once the application asks to quit; blank lines are skipped
        // because Run reads words[0].
        for (string line; !quit && (line = Console.ReadLine()) != null;)
        {
            if (line.Trim().Length > 0)
            {
                Console.WriteLine(Run(line));
            }
        }
        if (quit)
        {
            Console.WriteLine("quit");
        }
    }

    /// <summary>
    /// Called outside a frame, the engine loads at once, so Scenes.Build has run before this
    /// returns.
    /// </summary>
    public static void Load(int scene)
    {
        quit = false;
        frame = 0;
        SceneManager.LoadScene(scene);
    }

    /// <summary>
    /// Runs one command and returns the status line after it.
    /// </summary>
    public static string Run(string command)
    {
        // Missing arguments throw: "hold W" reads words[2] and fails with an index error.
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "wait":
                Frames(int.Parse(words[1]));
                break;
            case "press":
                Hold(words[1], 1);
                break;
            case "hold":
                Hold(words[1], int.Parse(words[2]));
                break;
            case "mouse":
                // The axes keep these values for the whole run and drop to 0 after it, e.g. "mouse
                // 1.5 0 10" gives Mouse X 1.5 for ten frames.
                Input.SetAxis("Mouse X", float.Parse(words[1], CultureInfo.InvariantCulture));
                Input.SetAxis("Mouse Y", float.Parse(words[2], CultureInfo.InvariantCulture));
                Frames(int.Parse(words[3]));
                Input.SetAxis("Mouse X", 0);
                Input.SetAxis("Mouse Y", 0);
                break;
            case "click":
                // Takes the first behaviour FindObjectsOfType returns whose type has a public
                // parameterless method of that name, and calls it without stepping a frame.
                var button = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(words[1], Type.EmptyTypes) != null);
                if (button == null)
                {
                    return "no active object has " + words[1];
                }
                button.GetType().GetMethod(words[1], Type.EmptyTypes).Invoke(button, null);
                break;
            case "focus":
                Engine.Focus(words[1] == "on");
                break;
            case "show":
                // Show's text is printed here, and the status line returned below follows it.
                Console.WriteLine(Show(string.Join(" ", words.Skip(1))));
                break;
            default:
                return "unknown command: " + command;
        }
        return Status();
    }

    public static string Status()
    {
        var status = $"frame {frame} time {Time.time:F2} scene {SceneManager.GetActiveScene().buildIndex}";
        // Player and HUD details are added only when both exist, as in the level; menus and
        // endings get just frame, time and scene.
        var pc = Object.FindObjectsOfType<Player_Controller>().FirstOrDefault();
        var hud = Object.FindObjectsOfType<HUDManager>().FirstOrDefault();
        if (pc == null || hud == null)
        {
            return status;
        }
        // DataManager is looked up on the HUDManager's own object, where Scenes puts both.
        int stars = hud.GetComponent<DataManager>().StarCount;
        return status + $" | player {pc.transform.position} ground {pc.isOnGround} jumps {pc.jumpCount} | stars {stars} \"{hud.StarCounterText.text}\" | paused {PauseManager.ISPAUSED} timeScale {Time.timeScale}";
    }

    static void Frames(int count)
    {
        // A quit raised during a frame ends the run early, so frame counts only frames actually
        // stepped.
        for (int i = 0; i < count && !quit; i++)
        {
            Engine.Frame();
            frame++;
        }
    }

    static void Hold(string keys, int count)
    {
        // Keys are joined with '+', as in "hold W+LeftShift 20", and must match KeyCode names
        // exactly; all go down together and are released together after count frames, press being
        // the one-frame case.
        var held = keys.Split('+').Select(Enum.Parse<KeyCode>).ToArray();
        Array.ForEach(held, k => Input.Hold(k, true));
        Frames(count);
        Array.ForEach(held, k => Input.Hold(k, false));
    }

    static string Show(string name)
    {
        var g = GameObject.Find(name);
        if (g == null)
        {
            return "no active object named " + name;
        }
        var text = new StringBuilder($"{name} {g.transform.position} rotation {g.transform.eulerAngles}");
        // Skips the first component, the Transform, whose position and rotation the header already
        // shows.
        foreach (var c in g.GetComponents<Component>().Skip(1))
        {
            text.Append($"\n  {c.GetType().Name}:");
            // Walks from the concrete type up to Component with DeclaredOnly, so each level's
            // public members are listed once, derived ones first.
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    text.Append($" {f.Name}={Describe(f.GetValue(c))}");
                }
                foreach (var p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    var value = p.GetValue(c);
                    // Dictionary-valued properties, such as Animator.Parameters, are spread into
                    // their own key=value pairs instead of one entry.
                    text.Append(value is IReadOnlyDictionary<string, object> held ? string.Concat(held.Select(h => $" {h.Key}={Describe(h.Value)}")) : $" {p.Name}={Describe(value)}");
                }
            }
        }
        return text.ToString();
    }

    /// <summary>
    /// Case order matters: Material is matched before the general Object case, and string before
    /// IEnumerable, which a string also is.
    /// </summary>
    static string Describe(object value) => value switch
    {
        null => "null",
        Material m => $"{m.name} offset ({m.mainTextureOffset.x:F2}, {m.mainTextureOffset.y:F2})",
        Object o => o ? o.name : "null",
        Quaternion q => q.eulerAngles.ToString(),
        string s => $"\"{s}\"",
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Describe)) + "]",
        _ => Convert.ToString(value, CultureInfo.InvariantCulture),
    };
}
