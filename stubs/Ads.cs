// Stand-in for the two ad services' client libraries (not their code): no ad network is reached.
// Showing an ad prints one line naming the placement or ad unit, and StandIn.Engine counts it.
using System;
using StandIn;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placementId) => Engine.Report("ad", "video " + placementId);
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class LoadAdError
    {
    }

    public class InterstitialAd
    {
        readonly string adUnitId;

        InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        /// <summary>Hands a loaded ad to the callback.</summary>
        public static void Load(string adUnitId, AdRequest request, Action<InterstitialAd, LoadAdError> adLoadCallback) =>
            adLoadCallback(new InterstitialAd(adUnitId), null);

        public void Show() => Engine.Report("ad", "interstitial " + adUnitId);
    }
}
