// Plain stand-ins for the ad services: Unity Ads (UnityEngine.Advertisements) and the Google Mobile
// Ads plug-in (GoogleMobileAd). No ad is served: each call prints what it would do.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>
        /// Always ready, while Unity Ads reports ready only once an ad has loaded.
        /// </summary>
        public static bool IsReady() => true;
        public static void Show() => Debug.Log("Ads: video ad shown");
    }
}

public enum GADBannerSize { BANNER, SMART_BANNER, IAB_LEADERBOARD }

public static class GoogleMobileAd
{
    static readonly Dictionary<int, GoogleMobileAdBanner> banners = new();
    static int lastId;

    public static void Init() => Debug.Log("Ads: started");
    public static void LoadInterstitialAd() => Debug.Log("Ads: interstitial loaded");
    public static void ShowInterstitialAd() => Debug.Log("Ads: interstitial shown");
    public static GoogleMobileAdBanner CreateAdBanner(int x, int y, GADBannerSize size) => Create(size, $"{x}, {y}");
    public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) => Create(size, anchor.ToString());
    public static GoogleMobileAdBanner GetBanner(int id) => banners[id];

    public static void DestroyBanner(int id)
    {
        banners.Remove(id);
        Debug.Log($"Ads: banner {id} destroyed");
    }

    static GoogleMobileAdBanner Create(GADBannerSize size, string place)
    {
        var banner = new GoogleMobileAdBanner(++lastId, size);
        banners[banner.id] = banner;
        Debug.Log($"Ads: banner {banner.id} ({size}) created at {place}");
        return banner;
    }

    internal static bool Exists(int id) => banners.ContainsKey(id);
}

public class GoogleMobileAdBanner
{
    public readonly int id;
    public int width, height;
    public bool ShowOnLoad = true;
    public event Action<GoogleMobileAdBanner> OnLoadedAction;

    // Loads on the next frame with its size's pixels.
    internal GoogleMobileAdBanner(int id, GADBannerSize size)
    {
        this.id = id;
        Engine.tickers.Add(() =>
        {
            if (!GoogleMobileAd.Exists(id)) return true;
            (width, height) = size switch { GADBannerSize.BANNER => (320, 50), GADBannerSize.IAB_LEADERBOARD => (728, 90), _ => (Screen.width, 90) };
            Debug.Log($"Ads: banner {id} loaded, {width}x{height}");
            OnLoadedAction?.Invoke(this);
            if (ShowOnLoad) Show();
            return true;
        });
    }

    public void Show() => Debug.Log($"Ads: banner {id} shown");
    public void Hide() => Debug.Log($"Ads: banner {id} hidden");
    public void SetBannerPosition(int x, int y) => Debug.Log($"Ads: banner {id} placed at {x}, {y}");
}
