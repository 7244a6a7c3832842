using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

/// <summary>
/// Shows the app's ads: an interstitial through Google Mobile Ads and a video through Unity Ads.
/// Nothing is shown while GlobalValues.removeAds is not 0.
/// </summary>
public class AdsCalling : MonoBehaviour {

    public void googleInterstitialAds()
    {
        if (GlobalValues.removeAds != 0)
            return;

        InterstitialAd.Load(GlobalValues.interstitialID, new AdRequest(), (InterstitialAd ad, LoadAdError error) =>
        {
            if (ad != null)
                ad.Show();
        });
    }

    public void unityVideoAds()
    {
        if (GlobalValues.removeAds != 0)
            return;

        Advertisement.Show(GlobalValues.videoID);
    }
}
