// Stand-in for the AppsFlyer analytics SDK: nothing leaves the machine; each event is printed and kept for the run.
using System;
using System.Collections.Generic;
using System.Linq;

public static class AppsFlyer
{
    private static string appsFlyerId;

    /// <summary>The events sent in this run, oldest first.</summary>
    public static readonly List<KeyValuePair<string, Dictionary<string, string>>> trackedEvents = new List<KeyValuePair<string, Dictionary<string, string>>>();

    public static void setAppsFlyerKey(string key) { }

    public static void setIsDebug(bool shouldEnable) { }

    public static void setAppID(string appleAppId) { }

    public static void init(string devKey, string callbackObjectName) => appsFlyerId = Guid.NewGuid().ToString("N");

    public static string getAppsFlyerId() => appsFlyerId;

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        trackedEvents.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, eventValues));
        Console.WriteLine("[AppsFlyer] " + eventName + " " + string.Join(", ", eventValues.Select(v => v.Key + "=" + v.Value)));
    }
}

public static class AFInAppEvents
{
    public const string DESCRIPTION = "af_description";
}
