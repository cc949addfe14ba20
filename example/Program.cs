// The start: plays Unity's part for the menu scene. Reads lines: "Component.method [arg]" (a button's
// handler), "set PATH VALUE" (a slider's, toggle's, input field's or dropdown's value), "key KEYCODE" (one
// frame), "wait SECONDS"; after each, prints the texts, widget values, PlayerPrefs, objects' states and
// services' states that changed, the scenes loaded, the analytics events sent and the errors logged.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using HutongGames.PlayMaker;
using SA.Common.Pattern;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Maps each report key to the text last recorded for it, so Note can tell a changed value from
    /// an unchanged one.
    /// </summary>
    static readonly Dictionary<string, string> seen = new Dictionary<string, string>();
    /// <summary>
    /// How many entries of SceneManager.history, Debug.errors and Analytics.events have already
    /// been printed, so Report prints only the new ones.
    /// </summary>
    static int scenes, errors, events;
    /// <summary>
    /// Set by the sceneLoaded handler when "Menu" loads in Single mode; the main loop then runs
    /// 0.04 s so the rebuilt scene starts before reporting.
    /// </summary>
    static bool rebuilt;

    public static void Main(string[] args)
    {
        // Invariant culture makes float parsing and printing use '.', e.g. "wait 0.5" parses the
        // same on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Debug.quiet = true;
        Host.Reset();
        // Subscribed before anything loads, so every later Single load of "Menu" builds a fresh
        // menu.
        SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "Menu" && mode == LoadSceneMode.Single) { MenuScene.Build(); rebuilt = true; } };
        Console.WriteLine("PlayerPrefs: " + PlayerPrefs.FilePath);
        // With lines null, nothing is printed: the saved prefs are only recorded in seen, so later
        // reports list prefs that change or appear.
        foreach (KeyValuePair<string, object> p in PlayerPrefs.All()) Note(null, "pref " + p.Key, "pref " + p.Key + " = " + p.Value, false);
        MenuScene.Build();
        // Runs 0.04 s, as "wait 0.04" would, so the scripts start before the first report.
        Host.Run(0.04f);
        // The first report lists values that differ from their usual default; objects' shown or
        // hidden states are only recorded.
        Report();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            // Drops everything from the first '#' and trims, e.g. "wait 1 # pause" becomes "wait
            // 1"; a line holding only a comment is skipped.
            line = (line.IndexOf('#') < 0 ? line : line.Substring(0, line.IndexOf('#'))).Trim();
            if (line.Length == 0) continue;
            // Echoes commands read from a file, so the output reads as a transcript.
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            // A null separator splits on any whitespace; the trimmed line is non-empty, so w has
            // at least one word.
            Do(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
            if (rebuilt) Host.Run(0.04f);
            rebuilt = false;
            Report();
        }
        if (Application.quitRequested) Console.WriteLine("quit");
    }

    /// <summary>
    /// Tried in order: wait, key, set, then Component.method. A malformed "wait x" falls through to
    /// the last case and gets the usage error, since "wait" has no dot.
    /// </summary>
    static void Do(string[] w)
    {
        if (w[0] == "wait" && w.Length == 2 && float.TryParse(w[1], out float seconds)) { Host.Run(seconds); return; }
        if (w[0] == "key" && w.Length == 2)
        {
            // TryParse also accepts numbers, so IsDefined rejects ones no KeyCode has, e.g. "key
            // 99999"; names match ignoring case.
            if (Enum.TryParse(w[1], true, out KeyCode key) && Enum.IsDefined(typeof(KeyCode), key)) { Input.Tap(key); Host.Frame(); }
            else Console.WriteLine("error: no KeyCode " + w[1]);
            return;
        }
        if (w[0] == "set" && w.Length > 2)
        {
            // Rejoins the remaining words with single spaces, so "set A/B hello  world" writes
            // "hello world".
            string value = string.Join(" ", w, 2, w.Length - 2);
            // Matches the full hierarchy path as Path builds it; the first object with that path
            // wins.
            GameObject go = Array.Find(Host.Objects, o => Path(o.transform) == w[1]);
            if (go == null) { Console.WriteLine("error: no object " + w[1]); return; }
            Slider slider = go.GetComponent<Slider>();
            Toggle toggle = go.GetComponent<Toggle>();
            InputField input = go.GetComponent<InputField>();
            Dropdown dropdown = go.GetComponent<Dropdown>();
            // A value the first widget type cannot parse falls to the next: "abc" on an object
            // with a Slider and an InputField goes to the input field.
            if (slider != null && float.TryParse(value, out float number)) slider.value = number;
            else if (toggle != null && bool.TryParse(value, out bool on)) toggle.isOn = on;
            else if (input != null) input.text = value;
            else if (dropdown != null && int.TryParse(value, out int option)) dropdown.value = option;
            else { Console.WriteLine("error: no slider, toggle, input field or dropdown on " + w[1] + " takes " + value); return; }
            Host.Frame();
            return;
        }
        // The last dot splits type from method. A result of -1 (no dot) or 0 (leading dot) is
        // rejected, as is more than one argument.
        int dot = w[0].LastIndexOf('.');
        if (dot < 1 || w.Length > 2) { Console.WriteLine("error: expected Component.method [int], set PATH VALUE, key KEY or wait SECONDS"); return; }
        string type = w[0].Substring(0, dot), name = w[0].Substring(dot + 1);
        MonoBehaviour target = null;
        // Keeps the first MonoBehaviour whose class name equals type, in Host.Objects order; once
        // one is found, ?? stops any search.
        foreach (GameObject go in Host.Objects)
            target = target ?? Array.Find(go.GetComponents<MonoBehaviour>(), b => b.GetType().Name == type);
        if (target == null) { Console.WriteLine("error: no component " + type + " in the scene"); return; }
        // GetMethods lists only public methods; the first instance method with that name and
        // argument count is used.
        MethodInfo method = Array.Find(target.GetType().GetMethods(), m => !m.IsStatic && m.Name == name && m.GetParameters().Length == w.Length - 1);
        if (method == null) { Console.WriteLine("error: no public " + w[0] + " with " + (w.Length - 1) + " argument(s)"); return; }
        // A click is handled in a frame, which then goes on: an exception is logged, as Unity logs it.
        try { method.Invoke(target, w.Length == 1 ? null : new[] { Convert.ChangeType(w[1], method.GetParameters()[0].ParameterType) }); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        catch (Exception) { Console.WriteLine("error: " + w[1] + " does not fit " + name); return; }
        // A frame follows the click even when the handler threw, but not after a rejected
        // argument, which returns earlier.
        Host.Frame();
    }

    /// <summary>
    /// Collects every changed value into lines in a fixed order: objects, audio, ads, Google Play,
    /// notifications, events, prefs, scenes, errors. Then prints them indented by two spaces.
    /// </summary>
    static void Report()
    {
        List<string> lines = new List<string>();
        foreach (GameObject go in Host.Objects)
        {
            string path = Path(go.transform);
            // showFirst false: objects present at the first report are only recorded, and only a
            // later shown/hidden change is printed.
            Note(lines, "obj " + path, (go.activeSelf ? "shown " : "hidden ") + path, false);
            foreach (Text t in go.GetComponents<Text>()) Show(lines, "text " + path, t.text, "");
            // Usual values are a full fill of 1 and white, so a first report lists only images
            // that differ.
            foreach (Image i in go.GetComponents<Image>()) { Show(lines, "fill " + path, i.fillAmount, 1f); Show(lines, "color " + path, i.color, Color.white); }
            foreach (Button b in go.GetComponents<Button>()) Show(lines, "interactable " + path, b.interactable, true);
            foreach (Slider s in go.GetComponents<Slider>()) Show(lines, "slider " + path, s.value, 0f);
            foreach (Toggle t in go.GetComponents<Toggle>()) Show(lines, "toggle " + path, t.isOn, true);
            foreach (InputField f in go.GetComponents<InputField>()) Show(lines, "input " + path, f.text, "");
            foreach (Dropdown d in go.GetComponents<Dropdown>()) Show(lines, "dropdown " + path, d.value, 0);
            foreach (PlayMakerFSM fsm in go.GetComponents<PlayMakerFSM>())
                foreach (FsmInt v in fsm.FsmVariables.IntVariables) Show(lines, "fsm " + path + "." + v.Name, v.Value, 0);
        }
        Show(lines, "volume AudioListener", AudioListener.volume, 1f);
        Show(lines, "ad AppLovin.interstitial", (AppLovin.interstitialLoaded ? "loaded, " : "") + AppLovin.interstitialsShown + " shown", "0 shown");
        Show(lines, "ad AppLovin.rewarded", (AppLovin.rewardedLoaded ? "loaded, " : "") + AppLovin.rewardedShown + " shown", "0 shown");
        Show(lines, "ad UnityAds", Advertisement.shown.Count + " shown", "0 shown");
        GooglePlayManager googlePlay = Singleton<GooglePlayManager>.Instance;
        Show(lines, "gplay connection", GooglePlayConnection.state, GPConnectionState.STATE_DISCONNECTED);
        Show(lines, "gplay achievements", googlePlay.achievementsUIShown + " shown", "0 shown");
        Show(lines, "gplay leaderboards", googlePlay.leaderboardsUIShown + " shown", "0 shown");
        // With usual null, Equals is always false, so every score prints the first time it
        // appears.
        foreach (KeyValuePair<string, long> s in googlePlay.scores) Show(lines, "gplay score " + s.Key, s.Value, null);
        foreach (AndroidNotificationBuilder n in Singleton<AndroidNotificationManager>.Instance.scheduled)
            Show(lines, "notification " + n.id, n.title + ": " + n.message + " in " + n.seconds + " s", null);
        for (; events < Analytics.events.Count; events++) lines.Add("event " + Analytics.events[events]);
        // Unlike the start-up seeding, showFirst is true here, so a pref created later prints when
        // it first appears.
        foreach (KeyValuePair<string, object> p in PlayerPrefs.All()) Note(lines, "pref " + p.Key, "pref " + p.Key + " = " + p.Value, true);
        for (; scenes < SceneManager.history.Count; scenes++)
            lines.Add("scene " + SceneManager.history[scenes] + (SceneManager.history[scenes] == "Menu" ? "" : " (not built here)"));
        // Only the first line of each logged error is printed, e.g. an exception's message without
        // its stack.
        for (; errors < Debug.errors.Count; errors++) lines.Add("error " + Debug.errors[errors].Split('\n')[0]);
        foreach (string l in lines) Console.WriteLine("  " + l);
    }

    /// <summary>A changed value is printed, a first one too when it is not the usual one.</summary>
    static void Show(List<string> lines, string key, object value, object usual) { Note(lines, key, key + " = " + value, !value.Equals(usual)); }

    /// <summary>A changed value is printed, a first one too when showFirst.</summary>
    static void Note(List<string> lines, string key, string value, bool showFirst)
    {
        // Prints when the key was seen with a different text, or when it is new and showFirst is
        // set; with lines null it only records.
        if (lines != null && (seen.TryGetValue(key, out string old) ? old != value : showFirst)) lines.Add(value);
        seen[key] = value;
    }

    /// <summary>
    /// Joins names from the root down, e.g. "Canvas/TextV$".
    /// </summary>
    static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }
}
