// Stand-in for the Tapjoy plug-in: logs the connect request.
using UnityEngine;

public static class TapjoyPluginAndroid
{
    public static void RequestTapjoyConnect(string appID, string secretKey) => Debug.Log("Tapjoy: connect " + appID);
}
