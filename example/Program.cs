using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host: plays the part of the Unity player. It registers the scenes, starts the game at build
/// index 0 and runs the typed commands, one a line.
/// </summary>
public class Host
{
    public Host()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.LoadScene(0);
        Engine.Frame();
    }

    public static void Main()
    {
        var host = new Host();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            host.Exec(line);
    }

    /// <summary>Runs one command; an unknown one gets a one-line message.</summary>
    public void Exec(string line)
    {
        var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        string arg = words.Length > 1 ? words[1] : null;
        try { Run(words, arg); }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("cannot read: " + line);
        }
    }

    void Run(string[] words, string arg)
    {
        switch (words[0])
        {
            case "wait": Engine.Run(Number(arg)); break;
            case "load": Engine.LoadScene(arg); Engine.Frame(); break;
            case "key": Engine.PressKey(Enum.Parse<KeyCode>(arg)); break;
            case "mouse": Engine.mousePosition = new Vector3(Number(arg), Number(words[2]), 0f); break;
            case "swipe": Engine.Frame(() => EasyTouch.Swipe(Enum.Parse<EasyTouch.SwipeDirection>(arg))); break;
            case "tap": Act(arg, go => Engine.Frame(() => EasyTouch.Tap(go))); break;
            case "drop": Act(arg, go => Act(words[2], onto => Drop(go, onto))); break;
            case "click": Act(arg, go => Engine.Frame(() => Click(go, words.Skip(2).ToArray()))); break;
            case "show": Show(arg); break;
            case "pref": Console.WriteLine(arg + " = " + PlayerPrefs.GetInt(arg)); break;
            case "quit": Engine.quit = true; break;
            default: Console.WriteLine("unknown command: " + words[0]); break;
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static void Act(string name, Action<GameObject> action)
    {
        var go = GameObject.Find(name ?? "");
        if (go) Engine.Guard(() => action(go));
        else Console.WriteLine("no active object named " + name);
    }

    /// <summary>
    /// As a UI event wired in the scene: METHOD of the script on the object that has it, given the
    /// named objects, numbers or words it takes; no METHOD presses the object's Button, if a person
    /// could press it.
    /// </summary>
    static void Click(GameObject go, string[] args)
    {
        if (args.Length == 0)
        {
            if (!Pressable(go))
            {
                Console.WriteLine(go.name + " cannot be pressed");
                return;
            }
            var button = go.GetComponent<UnityEngine.UI.Button>();
            if (button && button.enabled && button.interactable) button.onClick.Invoke();
            return;
        }
        foreach (var script in go.GetComponents<MonoBehaviour>())
        {
            var method = Method(script, args[0]);
            if (method == null) continue;
            var values = method.GetParameters().Select((p, i) => Argument(p.ParameterType, args[i + 1])).ToArray();
            if (values.Contains(null)) return;
            Engine.Guard(() => method.Invoke(script, values));
            return;
        }
        Console.WriteLine(go.name + " has no script with " + args[0]);
    }

    /// <summary>Its Image, if it has one, shown and, under a main camera, its position on the screen.</summary>
    static bool Pressable(GameObject go)
    {
        var image = go.GetComponent<UnityEngine.UI.Image>();
        var point = Camera.main ? Camera.main.WorldToScreenPoint(go.transform.position) : Vector3.zero;
        return (!image || image.enabled) && point.x >= 0 && point.x <= Screen.width && point.y >= 0 && point.y <= Screen.height;
    }

    /// <summary>The script's method by name, public or not, as the scene's events reach it.</summary>
    static MethodInfo Method(MonoBehaviour script, string name) =>
        script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

    static object Argument(Type type, string text)
    {
        if (type == typeof(int)) return int.Parse(text);
        if (type == typeof(float)) return Number(text);
        if (type == typeof(string)) return text;
        var go = GameObject.Find(text);
        if (!go) Console.WriteLine("no active object named " + text);
        else if (type == typeof(GameObject)) return go;
        else if (type.IsInstanceOfType(go.transform)) return go.transform;
        return null;
    }

    /// <summary>Each one's trigger enters the other's, as a drop in the scene would.</summary>
    static void Drop(GameObject dragged, GameObject onto)
    {
        Engine.Frame(() =>
        {
            Trigger(dragged, onto.GetComponent<Collider2D>());
            Trigger(onto, dragged.GetComponent<Collider2D>());
        });
    }

    static void Trigger(GameObject go, Collider2D other)
    {
        if (!other) return;
        foreach (var script in go.GetComponents<MonoBehaviour>())
        {
            var method = Method(script, "OnTriggerEnter2D");
            if (method != null) Engine.Guard(() => method.Invoke(script, new object[] { other }));
        }
    }

    /// <summary>
    /// What a person would see of the object, NAME or PARENT/CHILD down the named object's children:
    /// active, position, scale and each component.
    /// </summary>
    static void Show(string name)
    {
        var path = (name ?? "").Split('/');
        var go = Engine.FindAny(path[0]);
        foreach (var child in path.Skip(1))
            go = go ? Children(go).FirstOrDefault(c => c.name == child) : null;
        if (!go)
        {
            Console.WriteLine("no object named " + name);
            return;
        }
        Console.WriteLine(go.name + ": active " + go.activeInHierarchy + ", position " + go.transform.localPosition +
            ", scale " + go.transform.localScale + ", rotation " + go.transform.localRotation + ", tag " + go.tag);
        foreach (var c in go.GetComponents<Component>().Where(c => !(c is Transform)))
            Console.WriteLine("  " + c);
        if (go.transform.childCount > 0)
            Console.WriteLine("  children: " + string.Join(", ", Children(go).Select(c => c.name)));
    }

    static IEnumerable<GameObject> Children(GameObject go) =>
        Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).gameObject);
}
