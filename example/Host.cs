/*
 * The engine's host part: it registers the scenes, loads Menu and runs frames on typed commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    static Dictionary<Behaviour, string> shown = new Dictionary<Behaviour, string>();
    static StringBuilder changes = new StringBuilder();

    public static string Start()
    {
        Engine.Reset();
        Scenes.Register();
        shown.Clear();
        Engine.LoadScene("Menu");
        Step();
        return Report(null);
    }

    /// <summary>Runs one typed command and returns what changed on screen.</summary>
    public static string Do(string line)
    {
        var scene = Engine.Scene;
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = string.Join(" ", words.Skip(1));
        try
        {
            Run(words, arg);
        }
        catch (Exception e)
        {
            return "cannot " + line + ": " + e.Message + "\n";
        }
        return Report(scene);
    }

    static void Run(string[] words, string arg)
    {
        switch (words.FirstOrDefault())
        {
            case "tap":
                Tap(words[1], words[2..]);
                Settle();
                break;
            case "choose":
                var target = GameObject.Find(string.Join(" ", words.Skip(1).SkipLast(1)));
                var dropdown = target.GetComponent<Dropdown>();
                if (dropdown != null) dropdown.value = int.Parse(words.Last());
                else target.GetComponent<Slider>().value = float.Parse(words.Last());
                Settle();
                break;
            case "look":
                Look(Find(words[1..]));
                Settle();
                break;
            case "drag":
                Engine.Axes["Mouse X"] = float.Parse(words[1]);
                Engine.Axes["Mouse Y"] = float.Parse(words[2]);
                Step();
                Engine.Axes.Clear();
                break;
            case "load":
                Engine.LoadScene(arg);
                Settle();
                break;
            case "wait":
                for (int i = 0; i < Math.Round(float.Parse(arg) / Engine.FrameStep); i++) Step();
                break;
            default:
                throw new ArgumentException("no such command");
        }
    }

    /// <summary>The N-th active object of that name, in scene order: "Name N", or the first for "Name".</summary>
    static GameObject Find(string[] words)
    {
        string name = string.Join(" ", words);
        int n = 1;
        if (words.Length > 1 && int.TryParse(words[^1], out int last)) (n, name) = (last, string.Join(" ", words[..^1]));
        return Engine.Live.Where(o => o.name == name).ElementAt(n - 1);
    }

    /// <summary>A button press: the public method on the first active component of that type, or on that object's.</summary>
    static void Tap(string typeAndMethod, string[] objectWords)
    {
        var parts = typeAndMethod.Split('.');
        var owners = objectWords.Length == 0 ? Engine.Live : new[] { Find(objectWords) };
        var component = owners.SelectMany(o => o.GetComponents<Component>())
            .FirstOrDefault(c => c.GetType().Name == parts[0] && (c is not Behaviour b || b.enabled));
        if (component == null) { Debug.LogError("no active " + parts[0]); return; }
        try { component.GetType().GetMethod(parts[1]).Invoke(component, null); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
    }

    /// <summary>The player turns to the object from within arm's reach, as walking and the touch pad would.</summary>
    public static void Look(GameObject target)
    {
        var camera = Camera.main.transform;
        var root = camera;
        while (root.parent is not null) root = root.parent;
        var box = target.GetComponent<BoxCollider>();
        var point = target.transform.position + (box != null ? target.transform.rotation * box.center : Vector3.zero);
        root.position += point - Vector3.forward * (1.5f + (box != null && !box.isTrigger ? box.size.z / 2 : 0)) - camera.position;
        camera.rotation = Quaternion.LookRotation(point - camera.position);
    }

    /// <summary>The frames of a tenth of a second, the time a tap or a turn takes.</summary>
    static void Settle()
    {
        for (int i = 0; i < 5; i++) Step();
    }

    /// <summary>One frame, then the texts (Text, TextMeshPro) and pictures on screen that changed in it.</summary>
    static void Step()
    {
        Engine.Step();
        var now = Engine.Live.SelectMany(o => o.GetComponents<Behaviour>())
            .Where(c => c.enabled && (c is Text || c is Image || c is TextMeshPro))
            .ToDictionary(c => c, c => c is Text t ? t.text : c is TextMeshPro p ? p.text ?? "" : "[" + ((Image)c).sprite?.name + "]");
        foreach (var (c, value) in now)
            if (shown.TryGetValue(c, out var old) ? old != value : value != "" && value != "[]") changes.AppendLine(c.name + ": " + value);
        shown = now;
    }

    static string Report(string scene)
    {
        if (Engine.Scene != scene) changes.Insert(0, "scene: " + Engine.Scene + "\n");
        var text = changes.ToString();
        changes.Clear();
        return text;
    }
}
