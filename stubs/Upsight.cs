// Stand-in for the Upsight plug-in (ads and analytics): logs what it is asked.
using System.Collections.Generic;
using UnityEngine;

public static class Upsight
{
    public static void init(string androidAppToken, string androidAppSecret, string gcmProjectNumber) => Debug.Log("Upsight: init");

    public static void requestAppOpen() => Debug.Log("Upsight: app open");

    public static void sendContentRequest(string placementID, bool showsOverlayImmediately, bool shouldAnimate, Dictionary<string, object> dimensions) =>
        Debug.Log("Upsight: content " + placementID);
}
