// Stand-in for the MoPub ad service: no network and no ads, it prints what the player would show.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition
{
    TopLeft,
}

public static class MoPubAds
{
    public const string _bannerAdUnitId = "banner-placeholder";
    public const string _interstitialOnGpEndId = "interstitial-game-end-placeholder";
    public const string _interstitialOnExit = "interstitial-exit-placeholder";
    public const string _interstitialOnSelectionId = "interstitial-selection-placeholder";
    static readonly HashSet<string> loaded = new HashSet<string>();

    public static void initBanner(string adUnitId, MoPubAdPosition position)
    {
        Debug.Log("banner " + adUnitId + " set up at " + position);
    }

    public static void showBanner()
    {
        Debug.Log("banner shown");
    }

    public static void loadAd(string adUnitId)
    {
        loaded.Add(adUnitId);
        Debug.Log("ad loaded: " + adUnitId);
    }

    /// <summary>Shows a loaded interstitial once; it must be loaded again to show again.</summary>
    public static void showAd(string adUnitId)
    {
        Debug.Log(loaded.Remove(adUnitId) ? "ad shown: " + adUnitId : "no ad loaded: " + adUnitId);
    }
}
