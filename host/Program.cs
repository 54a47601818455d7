/*
 * Drives the game from text commands: Main starts it, passes each input line to Run until input
 * ends, then quits the engine. Run reads a verb, an object name and an optional rest, finds the
 * matching UI component on an active object and acts on it as a player would, or advances the
 * engine some frames for wait. Look walks every root depth first and turns visible text, buttons,
 * sprites, sliders, toggles and input fields into an indented listing. A bad command is printed or
 * logged, and the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part for this game. It loads the Loader scene, then reads one
/// command a line; frames run only when a command asks for them.
/// </summary>
public static class Host
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : null);
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
        Engine.Quit();
    }

    /// <summary>Opens the game with its saves in saveFolder (a folder under the user's home when null).</summary>
    public static void Start(string saveFolder)
    {
        // Clearing first lets Start run again in the same process without objects, coroutines or
        // the clock of an earlier game.
        Engine.Quit();
        if (saveFolder != null) Application.persistentDataPath = Path.GetFullPath(saveFolder);
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Loader");
        // LoadScene only queues the scene; the end of this frame builds and wakes Loader, and
        // Start methods wait for the next frame.
        Engine.Frame();
    }

    static IEnumerable<GameObject> Live() =>
        Engine.Roots().SelectMany(Engine.Tree).Where(g => g.activeInHierarchy);

    /// <summary>
    /// Objects without a T are skipped before counting, in parents-first order: "click Next 1" is
    /// the second active object named Next that has a Button.
    /// </summary>
    static T Named<T>(string name, int index = 0) where T : Component =>
        Live().Where(g => g.name == name).Select(g => g.GetComponent<T>()).Where(c => c != null).ElementAtOrDefault(index);

    public static void Run(string line)
    {
        // At most three words, so the last keeps its spaces: "type Name red fox" sets the text
        // "red fox".
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string name = words.Length > 1 ? words[1] : "";
        try
        {
            switch (words[0])
            {
                case "click":
                    int index = words.Length > 2 ? int.Parse(words[2]) : 0;
                    Button button = Named<Button>(name, index);
                    if (button == null) Console.WriteLine("no button named " + name);
                    else button.onClick.Invoke();
                    break;
                case "type":
                    InputField field = Named<InputField>(name);
                    if (field == null) Console.WriteLine("no input field named " + name);
                    else
                    {
                        field.text = words.Length > 2 ? words[2] : "";
                        // onEndEdit is raised by hand with the new text, as finishing an edit
                        // would, so the game reacts to the typed value.
                        field.onEndEdit.Invoke(field.text);
                    }
                    break;
                case "toggle":
                    Toggle toggle = Named<Toggle>(name);
                    if (toggle == null) Console.WriteLine("no toggle named " + name);
                    else toggle.isOn = !toggle.isOn;
                    break;
                case "wait":
                    // Seconds become frames rounded up: 2.5 s at 30 fps is 75 frames, 0.05 s is
                    // 1.5, so 2; the 1e-6 keeps a product a hair above a whole number from costing
                    // an extra frame. Zero or less runs none.
                    int frames = (int)Math.Ceiling(double.Parse(name, CultureInfo.InvariantCulture) * Engine.frameRate - 1e-6);
                    for (int i = 0; i < frames; i++)
                        Engine.Frame();
                    break;
                case "look":
                    Console.Write(Look());
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is OverflowException)
        {
            Console.WriteLine("not a number: " + line);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>The screen: what each live, active object shows, indented under its parents.</summary>
    public static string Look() => string.Concat(Engine.Roots().Select(g => Look(g, "")));

    static string Look(GameObject go, string indent)
    {
        if (!go.activeInHierarchy) return "";
        var parts = new List<string>();
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Text t) parts.Add('"' + t.text.Replace("\n", " / ") + '"');
            if (c is Button) parts.Add("[button]");
            if (c is Image i && i.sprite != null) parts.Add("image " + i.sprite.name);
            if (c is Slider s) parts.Add($"slider {s.value.ToString("0.0", CultureInfo.InvariantCulture)} of {s.maxValue.ToString(CultureInfo.InvariantCulture)}");
            if (c is Toggle o) parts.Add("toggle " + (o.isOn ? "on" : "off"));
            if (c is InputField f) parts.Add($"input \"{f.text}\"");
        }
        string children = string.Concat(Enumerable.Range(0, go.transform.childCount)
            .Select(n => Look(go.transform.GetChild(n).gameObject, indent + "  ")));
        // An object is listed only if it or something below it shows something; a parent of shown
        // children appears as a bare name heading.
        if (parts.Count == 0 && children.Length == 0) return "";
        return indent + go.name + (parts.Count > 0 ? ": " + string.Join(", ", parts) : "") + "\n" + children;
    }
}
