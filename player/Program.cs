// The host's part of the game (what Unity's player would do): creates the boot object that the first
// scene would hold, then runs frames and reads commands, one a line, from standard input or a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Host;

public static class Program
{
    public static int Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        Boot();
        string line;
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
            Run(line.Trim());
        Engine.Quit();
        return 0;
    }

    // The first scene holds the game's boot object; scenes are not written, so it is made here.
    static void Boot()
    {
        Type boot = Type.GetType("GameInterface, Game");
        if (boot != null) new GameObject("GameInterface").AddComponent(boot);
        Engine.Frame();
    }

    static void Run(string line)
    {
        if (line.Length == 0 || line.StartsWith("#")) return;
        int space = line.IndexOf(' ');
        string cmd = space < 0 ? line : line.Substring(0, space);
        string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
        switch (cmd)
        {
            case "frames":
                for (int i = int.Parse(arg); i > 0 && !Engine.QuitRequested; i--) Engine.Frame();
                return;
            case "click":
                if (!Pointer.Click(arg)) GuiLog.PendingClick = arg;
                break;
            case "down":
                if (!Pointer.Down(arg)) Console.WriteLine("no element " + arg);
                break;
            case "up":
                if (!Pointer.Up(arg)) Console.WriteLine("no element " + arg);
                break;
            case "key":
                InputState.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                break;
            case "touch":
            case "drag":
                float[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                if (cmd == "touch") Pointer.Touch(xy[0], xy[1]);
                else Pointer.Drag(xy[0], xy[1]);
                // A second pair of numbers is a second finger (a pinch).
                if (xy.Length == 4) InputState.SetSecondTouch(new Vector2(xy[2], xy[3]), cmd == "touch" ? TouchPhase.Began : TouchPhase.Moved);
                break;
            case "release":
                Pointer.Release();
                break;
            case "screen":
                foreach (string s in Describe()) Console.WriteLine(s);
                return;
            case "add":
                Type type = Type.GetType(arg + ", Game");
                if (type == null) { Console.WriteLine("no type " + arg); return; }
                new GameObject(arg).AddComponent(type);
                break;
            case "quit":
                Application.Quit();
                return;
            default:
                Console.WriteLine("unknown command " + cmd);
                return;
        }
        Engine.Frame();
    }

    // What the renderer would show: the active UI pages, the OnGUI lines of the last frame, the world.
    static IEnumerable<string> Describe()
    {
        yield return "== screen (frame " + Time.frameCount + ", scene " + Application.loadedLevelName + ")";
        List<GameObject> world = new List<GameObject>();
        foreach (GameObject root in Engine.Roots())
        {
            if (!root.activeInHierarchy) continue;
            if (!(root.transform is RectTransform)) { world.Add(root); continue; }
            bool host = root.GetComponent<Canvas>() != null && root.transform.childCount > 0;
            foreach (Transform page in host ? root.transform.Cast<Transform>() : new[] { root.transform })
            {
                if (!page.gameObject.activeInHierarchy || !(page is RectTransform)) continue;
                yield return "page " + page.name;
                foreach (string s in UIDump.Describe(page.gameObject)) yield return "  " + s;
            }
        }
        foreach (string s in GuiLog.Drawn) yield return "gui " + s;
        foreach (GameObject go in world)
        {
            yield return "world " + go.name + " " + go.transform.position;
            foreach (string s in Below(go.transform, 1)) yield return s;
        }
    }

    // The active children and grandchildren (such as the pooled objects under a pool), indented.
    static IEnumerable<string> Below(Transform t, int depth)
    {
        if (depth > 2) yield break;
        foreach (Transform child in t)
        {
            if (!child.gameObject.activeInHierarchy) continue;
            yield return new string(' ', depth * 2) + child.name + " " + child.position;
            foreach (string s in Below(child, depth + 1)) yield return s;
        }
    }
}
