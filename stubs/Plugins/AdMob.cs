// Stands in for Prime31's AdMob plug-in for Android (MonoBehaviourGUI, AdMobAndroid,
// AdMobAndroidAd, AdMobAdPlacement), an ad service that is not had here. No ad is fetched:
// each call prints what it does, and a requested interstitial is ready until it is displayed.
using System;
using UnityEngine;

namespace Prime31
{
    public class MonoBehaviourGUI : MonoBehaviour { }
}

public enum AdMobAndroidAd { SMART_BANNER, BANNER_468x60 }

public enum AdMobAdPlacement { topCenter }

public static class AdMobAndroid
{
    static bool interstitialReady;

    public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
    {
        Console.WriteLine("Ad: " + type + " banner created at " + placement);
    }

    public static void hideBanner(bool shouldHide) => Console.WriteLine(shouldHide ? "Ad: banner hidden" : "Ad: banner shown");

    public static void requestInterstital(string adUnitId)
    {
        interstitialReady = true;
        Console.WriteLine("Ad: interstitial requested");
    }

    public static bool isInterstitalReady() => interstitialReady;

    public static void displayInterstital()
    {
        interstitialReady = false;
        Console.WriteLine("Ad: interstitial displayed");
    }
}
