// Stand-in for the ad service (not a real one): "shows" an ad by printing which, and reports every
// rewarded video as watched to the end.
using System;

public static class AdService
{
    public static void ShowInterstitial() => Console.WriteLine("[ad] interstitial");

    public static void ShowRewardedVideo(Action<bool> finished)
    {
        Console.WriteLine("[ad] rewarded video");
        finished(true);
    }
}
