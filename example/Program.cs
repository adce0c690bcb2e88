using UnityEngine;
using System;
using System.Globalization;
using System.Linq;

/// <summary>
/// The host's part that Unity plays: loads "Title", runs its first frame, then turns typed
/// commands, one a line, into clicks, key presses and frames.
/// </summary>
public static class Program {

    // Fixed frame time, 50 frames a second.
    public const float Step = 0.02f;

    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
    }

    public static void Start()
    {
        Scenes.Register();
        Engine.quit = false;
        Engine.Load("Title");
        Engine.Frame(Step);
    }

    /// <summary>
    /// click [NAME], press NAME, key NAME, wait SECONDS or show.
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        string name = words.Length > 1 ? words[1].Trim() : null;
        GameObject target = name == null ? null : GameObject.Find(name);
        float seconds;
        if (verb == "click" && (name == null || target != null))
        {
            // Nothing stands far off to the side.
            Input.mousePosition = name == null ? new Vector3(-1000.0f, -1000.0f, 0.0f) : target.transform.position;
            Input.buttonDown = 0;
            Engine.Frame(Step);
            Input.buttonUp = 0;
            Engine.Frame(Step);
        }
        else if (verb == "press" && target != null && Scenes.Buttons.ContainsKey(name))
        {
            Scenes.Buttons[name]();
            Engine.Frame(Step);
        }
        else if (verb == "key" && name != null)
        {
            Input.keyDown = name;
            Engine.Frame(Step);
        }
        else if (verb == "wait" && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Engine.Frame(Step);
        }
        else if (verb == "show" && name == null)
        {
            Show(null, "");
        }
        else if (name != null && target == null && (verb == "click" || verb == "press"))
        {
            Console.WriteLine("no " + name + " in the scene");
        }
        else
        {
            Console.WriteLine("unknown command: " + line);
        }
    }

    // The active objects under parent (the roots for null), each followed by its own.
    static void Show(Transform parent, string indent)
    {
        foreach (GameObject g in Engine.Objects.Where(g => g.transform.parent == parent && g.activeSelf))
        {
            string shown = string.Concat(g.GetComponents<Renderer>().Select(r => " " + (!r.enabled ? "hidden"
                : r is SpriteRenderer ? (((SpriteRenderer)r).sprite ? ((SpriteRenderer)r).sprite.name : "no sprite")
                : (r.material ? r.material.name : "no material"))));
            Console.WriteLine(indent + g.name + " " + g.transform.position + shown);
            Show(g.transform, indent + "  ");
        }
    }
}
