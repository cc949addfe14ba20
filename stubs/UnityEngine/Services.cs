// Stand-ins for Unity's services (plain stand-ins: no service is reached from here): Analytics prints the
// event, NetworkServer has no server to spawn on, and Unity Ads is not ready until the host makes an ad
// available; Show then reports ShowResult.Finished through the options' resultCallback.
using System;
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok, NotInitialized }
    public static class Analytics
    {
        public static readonly List<string> events = new List<string>();
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            events.Add(customEventName);
            Debug.Log("Analytics event " + customEventName);
            return AnalyticsResult.Ok;
        }
        public static AnalyticsResult CustomEvent(string customEventName) { return CustomEvent(customEventName, null); }
    }
}

namespace UnityEngine.Networking
{
    public static class NetworkServer
    {
        public static bool active;
        /// <summary>No server runs here: nothing to spawn.</summary>
        public static bool SpawnObjects() { return active; }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }
    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }
    public static class Advertisement
    {
        /// <summary>The placements the host has made available ("" for the default one).</summary>
        public static readonly HashSet<string> available = new HashSet<string>();
        public static readonly List<string> shown = new List<string>();
        public static bool IsReady() { return IsReady(""); }
        public static bool IsReady(string placementId) { return available.Contains(placementId ?? ""); }
        public static void Show() { Show("", null); }
        public static void Show(string placementId) { Show(placementId, null); }
        public static void Show(string placementId, ShowOptions options)
        {
            if (!IsReady(placementId)) { options?.resultCallback?.Invoke(ShowResult.Failed); return; }
            available.Remove(placementId ?? "");
            shown.Add(placementId ?? "");
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
