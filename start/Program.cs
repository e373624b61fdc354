using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the game at the Logo scene and reads the player's lines from standard input:
///   wait SECONDS              runs frames for that much game time
///   tap OBJECT METHOD [ARGS]  calls a public method on a live object (GameObject name or
///                             component type), as a button wired in the scene would
///   show                      prints the screen: active labels and open popups, and the sounds
///   pause / resume            the device pauses or resumes the game
///   key KEY                   the device's key (Escape: Android's back key) is pressed
///   quit                      the game quits; the program ends
/// The save folder is the first argument, else GAME_DATA_DIR, else ./save. The game server is
/// GAME_SERVER_URL, else the server stand-in (stubs/Server), started here on a free port.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        string folder = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "save";
        Directory.CreateDirectory(folder);
        Application.persistentDataPath = System.IO.Path.GetFullPath(folder);
        if (Environment.GetEnvironmentVariable("GAME_SERVER_URL") == null)
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", GameServer.Start(0).Prefixes.First());

        Scenes.Register();
        SceneManager.LoadScene("Logo");
        Engine.Step();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            try
            {
                switch (words[0])
                {
                    case "wait": Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                    case "tap": Tap(words); break;
                    case "show": Console.Write(Screen()); break;
                    case "pause": Engine.Pause(true); break;
                    case "resume": Engine.Pause(false); break;
                    case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); break;
                    case "quit": Engine.Quit(); return 0;
                    default: Console.WriteLine("unknown command: " + words[0]); break;
                }
                if (Engine.HasQuit) return 0;
            }
            catch (Exception e) when (!(e is TargetInvocationException))
            {
                Console.WriteLine("cannot " + line.Trim() + ": " + e.Message);
            }
        }
        if (!Engine.HasQuit) Engine.Quit();
        return 0;
    }

    static void Tap(string[] words)
    {
        if (words.Length < 3) throw new ArgumentException("tap OBJECT METHOD [ARGS]");
        string[] args = words.Skip(3).ToArray();
        foreach (var target in Targets(words[1]))
        {
            MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == words[2] && m.GetParameters().Count(p => !p.IsOptional) <= args.Length && m.GetParameters().Length >= args.Length);
            if (method == null) continue;
            ParameterInfo[] ps = method.GetParameters();
            object[] values = ps.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
            // The tapped object's button is the one being clicked, as NGUI has it during a click.
            UIButton.current = target.GetComponent<UIButton>();
            try
            {
                object result = method.Invoke(target, values);
                if (method.ReturnType != typeof(void)) Console.WriteLine(result);
            }
            catch (TargetInvocationException e) { Engine.LogException(e.InnerException); }
            finally { UIButton.current = null; }
            return;
        }
        throw new ArgumentException("no live " + words[1] + " with a public " + words[2] + " taking " + args.Length + " arguments");
    }

    static Component[] Targets(string name)
    {
        return Engine.Objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.GetComponents<Component>())
            .Where(c => c.gameObject.name == name || c.GetType().Name == name)
            .ToArray();
    }

    static object Convert(string text, Type type)
    {
        if (type.IsEnum) return Enum.Parse(type, text, true);
        if (type == typeof(string)) return text;
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    /// <summary>What a player would see and hear: the text of the active labels, the open popups,
    /// and the sounds playing.</summary>
    public static string Screen()
    {
        var sb = new StringBuilder();
        sb.AppendLine("-- screen (" + SceneManager.GetActiveScene().name + ", " + Time.realtimeSinceStartup.ToString("0.0") + "s) --");
        foreach (var go in Engine.Objects.Where(g => g.activeInHierarchy))
            foreach (var label in go.GetComponents<UILabel>())
                if (label.enabled && label.text.Length > 0 && label.alpha > 0.01f)
                    sb.AppendLine(Path(go.transform) + ": " + label.text.Replace("\n", " / "));
        var popups = Engine.Objects.Where(g => g.activeInHierarchy && g.GetComponents<HDPopup.PopupBase>().Length > 0).Select(g => g.name).ToArray();
        sb.AppendLine("popups: " + (popups.Length == 0 ? "none" : string.Join(", ", popups)));
        var sounds = Engine.Objects.SelectMany(g => g.GetComponents<AudioSource>()).Where(s => s.isPlaying).Select(s => s.clip.name).ToArray();
        sb.AppendLine("sound: " + (sounds.Length == 0 ? "none" : string.Join(", ", sounds)));
        return sb.ToString();
    }

    static string Path(Transform t)
    {
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }
}
