// Stand-in for the game's ad plug-in (banner and interstitial ads): it shows no ad, it only prints one
// line naming the ad asked for.
using System;

public static class AdsManager
{
    public static void ShowBanner()
    {
        Console.WriteLine("ad: banner shown");
    }

    public static void HideBanner()
    {
        Console.WriteLine("ad: banner hidden");
    }

    public static void ShowUnityAdmob()
    {
        Console.WriteLine("ad: interstitial, Unity Ads first");
    }

    public static void ShowAdmobUnity()
    {
        Console.WriteLine("ad: interstitial, AdMob first");
    }
}
