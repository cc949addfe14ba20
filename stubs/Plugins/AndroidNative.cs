// Stand-in for the Android native package: dialogs, messages, local notifications and Google Play
// sign-in, achievements and leaderboards. These are device and sign-in services, so this is a plain
// stand-in: a dialog waits for the host to Answer it, notifications are only kept in a list, Google Play
// connects at once and keeps the scores. All static state is cleared on Host.OnReset.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AndroidDialogResult { YES, NO, RATED, REMIND, DECLINED, CLOSED }

/// <summary>A native pop-up on screen until the host answers it for the person.</summary>
public abstract class AndroidPopUp
{
    /// <summary>The last pop-up created, for a test to answer.</summary>
    public static AndroidPopUp Last;
    static AndroidPopUp() { Host.OnReset += () => Last = null; }

    public string title, message;
    public bool answered;
    public event Action<AndroidDialogResult> ActionComplete;

    protected AndroidPopUp(string title, string message) { this.title = title; this.message = message; Last = this; }

    /// <summary>The person's answer: closes the pop-up and tells ActionComplete, once.</summary>
    public virtual void Answer(AndroidDialogResult r)
    {
        if (answered) return;
        answered = true;
        if (ActionComplete != null) ActionComplete(r);
    }
}

public class AndroidDialog : AndroidPopUp
{
    public string yes, no;
    AndroidDialog(string title, string message) : base(title, message) { }
    public static AndroidDialog Create(string title, string message, string yes, string no)
    {
        return new AndroidDialog(title, message) { yes = yes, no = no };
    }
}

/// <summary>The rate-us pop-up: RATED opens the store address.</summary>
public class AndroidRateUsPopUp : AndroidPopUp
{
    public string url, yes, later, no;
    AndroidRateUsPopUp(string title, string message) : base(title, message) { }
    public static AndroidRateUsPopUp Create(string title, string message, string url, string yes, string later, string no)
    {
        return new AndroidRateUsPopUp(title, message) { url = url, yes = yes, later = later, no = no };
    }
    public override void Answer(AndroidDialogResult r)
    {
        if (!answered && r == AndroidDialogResult.RATED) Application.OpenURL(url);
        base.Answer(r);
    }
}

/// <summary>A message with an OK button; each one shown is recorded.</summary>
public class AndroidMessage
{
    public static readonly List<AndroidMessage> shown = new List<AndroidMessage>();
    static AndroidMessage() { Host.OnReset += () => shown.Clear(); }

    public string title, message;
    public static AndroidMessage Create(string title, string message)
    {
        AndroidMessage m = new AndroidMessage { title = title, message = message };
        shown.Add(m);
        return m;
    }
}

public class AndroidNotificationBuilder
{
    public int id, seconds;
    public string title, message;
    public AndroidNotificationBuilder(int id, string title, string message, int seconds)
    {
        this.id = id; this.title = title; this.message = message; this.seconds = seconds;
    }
}

/// <summary>Local notifications: the scheduled ones are only kept in a list.</summary>
public class AndroidNotificationManager
{
    public readonly List<AndroidNotificationBuilder> scheduled = new List<AndroidNotificationBuilder>();
    public void ScheduleLocalNotification(AndroidNotificationBuilder builder) { scheduled.Add(builder); }
    public void CancelAllLocalNotifications() { scheduled.Clear(); }
}

public enum GPConnectionState { STATE_UNCONFIGURED, STATE_DISCONNECTED, STATE_CONNECTING, STATE_CONNECTED }

/// <summary>Google Play sign-in: connect() signs in at once.</summary>
public class GooglePlayConnection
{
    public static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;
    static GooglePlayConnection() { Host.OnReset += () => state = GPConnectionState.STATE_DISCONNECTED; }
    public void connect() { state = GPConnectionState.STATE_CONNECTED; }
}

/// <summary>Google Play games: the UIs asked for are counted, the best score per leaderboard kept.</summary>
public class GooglePlayManager
{
    public int achievementsUIShown, leaderboardsUIShown;
    public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
    public void ShowAchievementsUI() { achievementsUIShown++; }
    public void ShowLeaderBoardsUI() { leaderboardsUIShown++; }
    public void SubmitScoreById(string leaderboardId, long score, string tag)
    {
        long best;
        if (!scores.TryGetValue(leaderboardId, out best) || score > best) scores[leaderboardId] = score;
    }
}

namespace SA.Common.Util
{
    public static class IdFactory
    {
        static int last;
        static IdFactory() { Host.OnReset += () => last = 0; }
        /// <summary>A new id each read: 1, 2, 3...</summary>
        public static int NextId { get { return ++last; } }
    }
}

namespace SA.Common.Pattern
{
    /// <summary>One shared instance per type, made on first use and dropped on Host.OnReset.</summary>
    public static class Singleton<T> where T : new()
    {
        static T instance;
        static bool made;
        static Singleton() { Host.OnReset += () => { instance = default(T); made = false; }; }
        public static T Instance
        {
            get { if (!made) { instance = new T(); made = true; } return instance; }
        }
    }
}
