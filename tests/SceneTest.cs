// The host's part for every test: a new start of the player with empty PlayerPrefs, kept in a file of
// the test run's own, and frames run as Unity runs them.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "playerprefs-tests-" + Environment.ProcessId + ".json"));
        Debug.quiet = true;
        Host.Reset();
        PlayerPrefs.DeleteAll();
        SiteSeenManager.IsmetroStart = false;
    }

    /// <summary>Runs that much game time in frames of 0.02 s.</summary>
    protected static void Run(float seconds) { Host.Run(seconds); }
    protected static void Frame() { Host.Frame(); }

    protected static T Add<T>(string name) where T : Component { return SceneBuilder.Add<T>(name); }

    /// <summary>Presses a key for one frame.</summary>
    protected static void Key(KeyCode key)
    {
        Input.Tap(key);
        Frame();
    }

    protected static void NoErrors() { Assert.Empty(Debug.errors); }
}
