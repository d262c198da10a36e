// Stand-in for the GameAnalytics plug-in (GA): logs each event.
using UnityEngine;

public static class GA
{
    public static void Log(string eventName) => Debug.Log("GA: " + eventName);
}
