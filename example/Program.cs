// The start: plays Unity's part for the menu scene. Reads lines: "Component.method [arg]" (a button's
// handler), "key KEYCODE" (one frame), "wait SECONDS"; after each, prints the texts, PlayerPrefs and
// objects' states that changed, the scenes loaded and the errors logged.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static readonly Dictionary<string, string> seen = new Dictionary<string, string>();
    static int scenes, errors;
    static bool rebuilt;

    public static void Main(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Debug.quiet = true;
        Host.Reset();
        SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "Menu" && mode == LoadSceneMode.Single) { MenuScene.Build(); rebuilt = true; } };
        Console.WriteLine("PlayerPrefs: " + PlayerPrefs.FilePath);
        foreach (KeyValuePair<string, object> p in PlayerPrefs.All()) Note(null, "pref " + p.Key, "pref " + p.Key + " = " + p.Value, false);
        MenuScene.Build();
        Host.Run(0.04f);
        Report();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            line = (line.IndexOf('#') < 0 ? line : line.Substring(0, line.IndexOf('#'))).Trim();
            if (line.Length == 0) continue;
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Do(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
            if (rebuilt) Host.Run(0.04f);
            rebuilt = false;
            Report();
        }
        if (Application.quitRequested) Console.WriteLine("quit");
    }

    static void Do(string[] w)
    {
        if (w[0] == "wait" && w.Length == 2 && float.TryParse(w[1], out float seconds)) { Host.Run(seconds); return; }
        if (w[0] == "key" && w.Length == 2)
        {
            if (Enum.TryParse(w[1], true, out KeyCode key) && Enum.IsDefined(typeof(KeyCode), key)) { Input.Tap(key); Host.Frame(); }
            else Console.WriteLine("error: no KeyCode " + w[1]);
            return;
        }
        int dot = w[0].LastIndexOf('.');
        if (dot < 1 || w.Length > 2) { Console.WriteLine("error: expected Component.method [int], key KEY or wait SECONDS"); return; }
        string type = w[0].Substring(0, dot), name = w[0].Substring(dot + 1);
        MonoBehaviour target = null;
        foreach (GameObject go in Host.Objects)
            target = target ?? Array.Find(go.GetComponents<MonoBehaviour>(), b => b.GetType().Name == type);
        if (target == null) { Console.WriteLine("error: no component " + type + " in the scene"); return; }
        MethodInfo method = Array.Find(target.GetType().GetMethods(), m => !m.IsStatic && m.Name == name && m.GetParameters().Length == w.Length - 1);
        if (method == null) { Console.WriteLine("error: no public " + w[0] + " with " + (w.Length - 1) + " argument(s)"); return; }
        // A click is handled in a frame, which then goes on: an exception is logged, as Unity logs it.
        try { method.Invoke(target, w.Length == 1 ? null : new[] { Convert.ChangeType(w[1], method.GetParameters()[0].ParameterType) }); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        catch (Exception) { Console.WriteLine("error: " + w[1] + " does not fit " + name); return; }
        Host.Frame();
    }

    static void Report()
    {
        List<string> lines = new List<string>();
        foreach (GameObject go in Host.Objects)
        {
            string path = Path(go.transform);
            Note(lines, "obj " + path, (go.activeSelf ? "shown " : "hidden ") + path, false);
            foreach (Text t in go.GetComponents<Text>()) Note(lines, "text " + path, "text " + path + " = " + t.text, t.text != "");
        }
        foreach (KeyValuePair<string, object> p in PlayerPrefs.All()) Note(lines, "pref " + p.Key, "pref " + p.Key + " = " + p.Value, true);
        for (; scenes < SceneManager.history.Count; scenes++)
            lines.Add("scene " + SceneManager.history[scenes] + (SceneManager.history[scenes] == "Menu" ? "" : " (not built here)"));
        for (; errors < Debug.errors.Count; errors++) lines.Add("error " + Debug.errors[errors].Split('\n')[0]);
        foreach (string l in lines) Console.WriteLine("  " + l);
    }

    /// <summary>A changed value is printed, a first one too when showFirst.</summary>
    static void Note(List<string> lines, string key, string value, bool showFirst)
    {
        if (lines != null && (seen.TryGetValue(key, out string old) ? old != value : showFirst)) lines.Add(value);
        seen[key] = value;
    }

    static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }
}
