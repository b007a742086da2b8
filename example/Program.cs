/*
 * Plays the engine's part from text: Start sets the scene table (index 0 builds Title, 1 builds
 * Game), loads scene 0 and runs one frame, then Run hands each input line to Command until input
 * ends or Engine.quit is set. Command dispatches on its first word and writes answers and errors
 * to the output. Swipe, click and set drive Input, Button.Click and public fields, while show
 * prints objects through Path and Describe. Find lets a command name an object by plain name, root
 * path or the tail of its full path.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays Unity's part. It builds scene 0, shows its first frame, then reads commands, one
/// a line: frames N, swipe up|down|left|right, click PATH, set PATH FIELD VALUE, show [PATH].
/// </summary>
public static class Program
{
    public static void Main() => Run(Console.In, Console.Out);

    public static void Run(TextReader input, TextWriter output)
    {
        Start();
        string line;
        while (!Engine.quit && (line = input.ReadLine()) != null) Command(line, output);
    }

    public static void Start()
    {
        Engine.quit = false;
        Engine.scenes = new Action[] { Scenes.Title, Scenes.Game };
        Engine.Load(0);
        Engine.Frame();
    }

    /// <summary>A plain name or a path from a root, as GameObject.Find takes them, or the end of an object's path.</summary>
    static GameObject Find(string path) =>
        GameObject.Find(path) ?? Engine.Objects().Find(o => Path(o).EndsWith("/" + path));

    /// <summary>
    /// Walks up the parents to a root, e.g. the Start button under the root Menu gives
    /// "Menu/Start", whose tail Find can match.
    /// </summary>
    static string Path(GameObject o) => o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;

    public static void Command(string line, TextWriter output)
    {
        // rest is everything after the first word, so a path holding spaces stays whole for click
        // and show; an empty line gives an empty first word and returns at the check below.
        string[] words = line.Trim().Split(' ');
        string rest = line.Trim().Substring(words[0].Length).Trim();
        if (words[0] == "" || words[0].StartsWith("#")) return;
        try
        {
            switch (words[0])
            {
                case "frames":
                    // A rest that is not an int throws FormatException, which the catch prints;
                    // zero or a negative count runs no frame.
                    for (int i = int.Parse(rest); i > 0 && !Engine.quit; i--) Engine.Frame();
                    return;
                case "swipe":
                    Swipe(rest, output);
                    return;
                case "click":
                    Button button = Find(rest)?.GetComponent<Button>();
                    if (button == null) output.WriteLine("no button at " + rest);
                    else if (!button.Click()) output.WriteLine(rest + ": a CanvasGroup keeps the click out");
                    return;
                case "set":
                    // The last two words are the field and the value, and the words between are
                    // the path, e.g. "set DeBug JinBi 50" gives path DeBug, field JinBi, value
                    // "50".
                    Set(string.Join(" ", words.Skip(1).SkipLast(2)), words[^2], words[^1], output);
                    return;
                case "show":
                    Show(rest == "" ? null : rest, output);
                    return;
            }
            output.WriteLine("unknown command: " + line);
        }
        catch (Exception e)
        {
            output.WriteLine(e);
        }
    }

    /// <summary>Press at the screen's centre, drag 10% of the screen width that way, release: three frames.</summary>
    static void Swipe(string direction, TextWriter output)
    {
        int i = Array.IndexOf(new[] { "up", "down", "left", "right" }, direction);
        if (i < 0) { output.WriteLine("swipe up, down, left or right"); return; }
        var centre = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        var way = new[] { new Vector3(0, 1, 0), new Vector3(0, -1, 0), new Vector3(-1, 0, 0), new Vector3(1, 0, 0) }[i];
        // Three frames: the first sees the press as GetKeyDown since heldBefore was false, the
        // second the moved point while held, the third the release as GetKeyUp.
        Input.mousePosition = centre;
        Input.mouseHeld = true;
        Engine.Frame();
        // The drag is 0.1 × 1080 = 108 pixels in every direction, so an up swipe from (540, 960)
        // ends at (540, 1068).
        Input.mousePosition = centre + way * (Screen.width * 0.1f);
        Engine.Frame();
        Input.mouseHeld = false;
        Engine.Frame();
    }

    /// <summary>The inspector: a public field of a script on PATH.</summary>
    static void Set(string path, string field, string value, TextWriter output)
    {
        GameObject target = Find(path);
        if (target == null) { output.WriteLine("no object at " + path); return; }
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
        {
            FieldInfo info = script.GetType().GetField(field);
            if (info == null) continue;
            // Only the first script with a public field of that name is set; "2.5" becomes 2.5f
            // for a float field, and text that does not convert throws for Command to print.
            info.SetValue(script, Convert.ChangeType(value, info.FieldType, CultureInfo.InvariantCulture));
            return;
        }
        output.WriteLine("no field " + field + " on " + path);
    }

    static void Show(string path, TextWriter output)
    {
        GameObject top = path == null ? null : Find(path);
        if (path != null && top == null) { output.WriteLine("no object at " + path); return; }
        output.WriteLine("timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        foreach (GameObject o in Engine.Objects(top))
        {
            // Skip(1) leaves out the first component, which the GameObject constructor makes its
            // Transform; position and angle come from the transform instead.
            string state = string.Join(" | ", o.GetComponents<Component>().Skip(1).Select(Describe));
            output.WriteLine(FormattableString.Invariant($"{Path(o)} {o.transform.position} z {o.transform.localEulerAngles.z:0.##}{(state == "" ? "" : " | " + state)}"));
        }
    }

    /// <summary>
    /// The first matching arm wins, and a type not listed, such as a game script, prints its name
    /// only; e.g. "Animator bools {kaiguandengCJ=True} triggers {} state none".
    /// </summary>
    static string Describe(Component c) => c switch
    {
        Text t => $"Text \"{t.text}\"",
        Image i => FormattableString.Invariant($"Image fill {i.fillAmount:0.###} sprite {i.sprite?.name ?? "none"}"),
        CanvasGroup g => FormattableString.Invariant($"CanvasGroup alpha {g.alpha:0.###} interactable {g.interactable} raycasts {g.blocksRaycasts}"),
        Animator a => $"Animator bools {{{string.Join(", ", a.bools.Select(b => b.Key + "=" + b.Value))}}} triggers {{{string.Join(", ", a.triggers)}}} state {a.state ?? "none"}",
        AudioSource s => $"AudioSource plays {s.plays}",
        SpriteRenderer r => "SpriteRenderer " + r.color,
        Camera cam => FormattableString.Invariant($"Camera focalLength {cam.focalLength}"),
        BoxCollider2D b => $"BoxCollider2D size {b.size} offset {b.offset}",
        _ => c.GetType().Name,
    };
}
