// Stand-in for the Vungle SDK's Vungle class: no ad is ever available, so nothing plays and onAdFinishedEvent is never raised.
using System;
using System.Collections.Generic;

public static class Vungle
{
    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

    public static void init(string androidAppId, string iosAppId, string winAppId = "")
    {
    }

    public static bool isAdvertAvailable()
    {
        return false;
    }

    public static void playAdWithOptions(Dictionary<string, object> options)
    {
    }

    public static void onPause()
    {
    }

    public static void onResume()
    {
    }
}
