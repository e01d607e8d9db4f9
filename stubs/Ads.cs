// Stand-ins for the ad services the game calls (AdMob, Unity Ads, Heyzap, StartApp, AppLovin,
// Vungle). No ad is fetched or shown: each start and each show prints one line naming the network
// and what it did. An interstitial is ready after a load, fetch or initialize, and not after it
// was shown.
using System;

namespace admob
{
    public enum AdPosition { TOP_LEFT, TOP_CENTER, BOTTOM_CENTER }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public readonly int width, height;
        public AdSize(int width, int height) { this.width = width; this.height = height; }
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();
        bool ready;

        public static Admob Instance() => instance;
        public void initAdmob(string bannerId, string interstitialId) => Console.WriteLine("AdMob: started");
        /// <summary>
        /// Ready at once here, whereas AdMob loads an interstitial over the network, so readiness
        /// comes later there.
        /// </summary>
        public void loadInterstitial() => ready = true;
        public bool isInterstitialReady() => ready;

        public void showInterstitial()
        {
            if (ready) Console.WriteLine("AdMob: interstitial");
            ready = false;
        }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string name) =>
            Console.WriteLine("AdMob: banner " + name + " at " + position);

        public void showNativeBannerRelative(AdSize size, AdPosition position, int marginY, string unitId, string name) =>
            Console.WriteLine("AdMob: native banner " + name + " at " + position);

        public void removeBanner(string name) { }
        public void removeNativeBanner(string name) { }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool ready;

        public static void Initialize(string gameId)
        {
            Console.WriteLine("Unity Ads: started");
            // Ready as soon as Initialize returns, whereas Unity Ads first downloads its ads, so
            // IsReady stays false for a while.
            ready = true;
        }

        public static bool IsReady() => ready;

        public static void Show()
        {
            if (ready) Console.WriteLine("Unity Ads: video");
            ready = false;
        }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        static bool ready;

        public static void init() => Console.WriteLine("StartApp: started");
        public static void loadAd() => ready = true;
        public static void showSplash() => Console.WriteLine("StartApp: splash");

        public static void showAd()
        {
            if (ready) Console.WriteLine("StartApp: interstitial");
            ready = false;
        }
    }
}

namespace Heyzap.Internal
{
    static class State
    {
        internal static bool interstitial;
    }
}

namespace Heyzap
{
    using Heyzap.Internal;

    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int options) => Console.WriteLine("Heyzap: started");
    }

    public static class HZInterstitialAd
    {
        public static void Fetch() => State.interstitial = true;
        public static bool IsAvailable() => State.interstitial;

        public static void Show()
        {
            if (State.interstitial) Console.WriteLine("Heyzap: interstitial");
            State.interstitial = false;
        }
    }

    public static class HZIncentivizedAd
    {
        public static void Fetch() { }
    }
}

public static class AppLovin
{
    public static void SetSdkKey(string key) { }
    public static void InitializeSdk() => Console.WriteLine("AppLovin: started");
    public static void PreloadInterstitial() { }
}

public static class Vungle
{
    public static void init(string appId, string[] placements) => Console.WriteLine("Vungle: started " + string.Join(", ", placements));
    public static void loadAd(string placement) { }
}
