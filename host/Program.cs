// The start: does Unity's part. It builds each scene's objects, runs frames at 30 a second, and turns
// typed commands (one a line, '#' begins a comment) into the player's taps, keys and touches.
//   dotnet run --project host [-- --prefs FILE] [--seed N] [--scene NAME] < commands.txt
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Arguments are read in pairs of a flag and its value. A flag at the end with no value is
    /// ignored, and unknown pairs are skipped. Without --seed the seed comes from the clock, so two
    /// runs differ unless one is given.
    /// </summary>
    public static void Main(string[] args)
    {
        string prefs = "cartoonwood.prefs", scene = "Splash";
        int seed = Environment.TickCount;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--prefs") prefs = args[i + 1];
            else if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
            else if (args[i] == "--scene") scene = args[i + 1];
        }
        Start(prefs, seed, Console.WriteLine, scene);
        string line;
        // The loop ends at the end of input, or once Engine.QuitRequested is set, which is checked
        // before each line is read. The prefs are saved either way.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Execute(line);
        PlayerPrefs.Save();
    }

    // A fresh start, as a new process would have: the game's statics anew, the save file, the first scene.
    public static void Start(string prefsFile, int seed, Action<string> print, string firstScene = "Splash")
    {
        // For each non-generic-definition type in both assemblies that has no readonly static,
        // every non-const static is set to its default (zero or false for value types, null
        // otherwise). Then its type initializer runs again, so field initializers take their first
        // values. A single readonly static leaves the whole type untouched.
        foreach (var asm in new[] { typeof(MainPublisher).Assembly, typeof(Engine).Assembly })
            foreach (var t in asm.GetTypes().Where(t => !t.IsGenericTypeDefinition))
            {
                var fields = t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                foreach (var f in fields)
                    if (!f.IsLiteral && !fields.Any(r => r.IsInitOnly)) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                if (t.TypeInitializer != null && !fields.Any(f => f.IsInitOnly)) Rerun(t.TypeInitializer);
            }
        // The sink is set before the reset and the first load, so anything they print reaches it.
        Engine.Print = print;
        Engine.Reset(prefsFile, seed);
        // Snapshots go to a folder beside the prefs file, for example
        // "cartoonwood.prefs.snapshots".
        GooglePlaySavedGamesManager.Folder = prefsFile + ".snapshots";
        // The table must be filled before LoadScene looks the first scene up by name.
        Scenes.Register();
        Engine.LoadScene(firstScene);
    }

    // Runs a static constructor's body again (reflection's Invoke runs it only once per process). Types with
    // readonly statics are left alone: compiled code may hold on to their first values.
    static void Rerun(ConstructorInfo cctor)
    {
        // Owning the method in the initializer's module, with visibility checks skipped, lets the
        // emitted call reach the type's private static constructor.
        var dm = new System.Reflection.Emit.DynamicMethod("cctor", null, Type.EmptyTypes, cctor.Module, true);
        var il = dm.GetILGenerator();
        il.Emit(System.Reflection.Emit.OpCodes.Call, cctor);
        il.Emit(System.Reflection.Emit.OpCodes.Ret);
        dm.Invoke(null, null);
    }

    /// <summary>
    /// Only active objects match, whether by full path or by a path ending in "/" plus the given
    /// path. So "OK" finds "UI/Panel/OK", and the first in AllObjects order wins a tie.
    /// </summary>
    public static GameObject Find(string path)
    {
        return Engine.AllObjects().Where(o => o.activeInHierarchy)
            .FirstOrDefault(o => o.Path() == path || o.Path().EndsWith("/" + path));
    }

    /// <summary>
    /// Enums are parsed by member name, case-sensitively. Other types use the invariant culture, so
    /// "0.5" reads the same on any machine. A bad value throws, and Execute reports it.
    /// </summary>
    static object Arg(string s, Type t)
    {
        if (t == typeof(string)) return s;
        if (t.IsEnum) return Enum.Parse(t, s);
        return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }

    // A press on an object: the first script on it that has METHOD with as many parameters as arguments.
    static void Tap(GameObject o, string method, string[] args)
    {
        Engine.PointAt(o);
        // Components are tried in order, and each class chain is searched from the most derived
        // class up to MonoBehaviour. Methods match by name and parameter count only, so the first
        // hit is called even if its parameter types cannot take the words.
        foreach (var b in o.GetComponents<MonoBehaviour>())
            for (var t = b.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m == null) continue;
                var r = m.Invoke(b, m.GetParameters().Select((p, i) => Arg(args[i], p.ParameterType)).ToArray());
                // A method returning IEnumerator is a coroutine: calling it only builds the
                // iterator, so it is started on the same script.
                if (r is System.Collections.IEnumerator e) b.StartCoroutine(e);
                return;
            }
        Engine.Print("refused: " + o.Path() + " has no " + method + " with " + args.Length + " argument(s)");
    }

    static string Value(object v)
    {
        if (v is UnityEngine.Object u) return u == null ? "null" : u.name;
        if (v is System.Collections.IEnumerable e && !(v is string)) return "[" + string.Join(", ", e.Cast<object>().Select(Value)) + "]";
        return v == null ? "null" : Convert.ToString(v, CultureInfo.InvariantCulture);
    }

    public static void Execute(string line)
    {
        // Everything from the first '#' on is dropped, so '#' can never be typed. Runs of spaces
        // and tabs count as one break.
        int hash = line.IndexOf('#');
        if (hash >= 0) line = line.Substring(0, hash);
        var w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            GameObject o = null;
            // These three commands resolve their object first, and a missing or inactive object
            // refuses the whole line.
            if (w[0] == "tap" || w[0] == "type" || w[0] == "touch")
            {
                if (w.Length < 2) { Engine.Print("refused: " + w[0] + " needs a PATH"); return; }
                o = Find(w[1]);
                if (o == null) { Engine.Print("refused: no active object " + w[1]); return; }
            }
            switch (w[0])
            {
                case "tap":
                    // With no method named, OnClick is called with no arguments. "tap PATH M a b"
                    // passes a and b, each converted to its parameter type.
                    Tap(o, w.Length > 2 ? w[2] : "OnClick", w.Skip(3).ToArray());
                    break;
                case "type":
                    // The words are rejoined with single spaces. An input takes precedence over a
                    // label, and a label over a UI Text.
                    string text = string.Join(" ", w.Skip(2));
                    var input = o.GetComponent<UIInput>();
                    var label = o.GetComponent<UILabel>();
                    var t = o.GetComponent<UnityEngine.UI.Text>();
                    if (input != null) input.value = text;
                    else if (label != null) label.text = text;
                    else if (t != null) t.text = text;
                    else Engine.Print("refused: " + o.Path() + " takes no text");
                    break;
                case "key":
                    var k = w.Length > 1 ? w[1] : "";
                    if (k == "escape") Engine.PressKey(KeyCode.Escape);
                    else if (k == "space") Engine.PressKey(KeyCode.Space);
                    else if (k == "up") Engine.PressKey(KeyCode.UpArrow);
                    else Engine.Print("refused: no key " + k);
                    break;
                case "touch":
                    TouchPhase phase;
                    // The phase name is case-insensitive. The offset is used only when both DX and
                    // DY are given. The fingerId is the current touch count, so a second touch in
                    // one frame gets id 1. The position is the object's point plus the offset.
                    if (w.Length < 3 || !Enum.TryParse(w[2], true, out phase)) { Engine.Print("refused: touch PATH began|stationary|moved|ended [DX DY]"); return; }
                    var d = w.Length > 4 ? new Vector2(float.Parse(w[3], CultureInfo.InvariantCulture), float.Parse(w[4], CultureInfo.InvariantCulture)) : Vector2.zero;
                    var p = Engine.PointAt(o);
                    Engine.AddTouch(new Touch { fingerId = Input.touchCount, phase = phase, position = p + d, deltaPosition = d, tapCount = 1 });
                    break;
                case "wait":
                    // With no seconds given, one frame is run.
                    Engine.Run(w.Length > 1 ? float.Parse(w[1], CultureInfo.InvariantCulture) : Engine.FrameTime);
                    break;
                case "show":
                    // Only texts on active objects are listed, taking a UILabel first, then Text,
                    // then SA_Label. The filter matches a path or a text, and the empty filter
                    // matches everything.
                    string filter = w.Length > 1 ? string.Join(" ", w.Skip(1)) : "";
                    foreach (var go in Engine.AllObjects().Where(x => x.activeInHierarchy).ToList())
                    {
                        var l = go.GetComponent<UILabel>();
                        var tx = go.GetComponent<UnityEngine.UI.Text>();
                        var sa = go.GetComponent<SA_Label>();
                        var s = l != null ? l.text : tx != null ? tx.text : sa != null ? sa.text : null;
                        if (s != null && (filter == "" || go.Path().Contains(filter) || s.Contains(filter))) Engine.Print(go.Path() + " = " + s);
                    }
                    // GUI labels are filtered by their text alone.
                    foreach (var g in GUI.Labels.Where(g => g.Contains(filter))) Engine.Print("GUI = " + g);
                    break;
                case "scene":
                    if (w.Length < 2) { Engine.Print("refused: scene NAME"); return; }
                    Engine.LoadScene(w[1]);
                    break;
                case "quit":
                    // Main's loop looks at QuitRequested before reading the next line.
                    Engine.Pause(true);
                    Application.Quit();
                    PlayerPrefs.Save();
                    break;
                default:
                    Engine.Print("refused: unknown command " + w[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            // Reflection wraps the invoked method's exception, so it is unwrapped to report the
            // game's own. Only the first stack line is printed, and the loop goes on.
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Engine.Print("error: " + e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim());
        }
    }
}
