/*
 * Holds static state shared between scripts: whether the grid or the perspective-view panel is
 * open, the focused name, ad unit IDs and ad flags.
 */
using UnityEngine;
public class GlobalValues {

    public static bool PanelIsOpenedInPerspectiveView;
    public static string FocusedPlanetsName;
    public static bool GridIsOpened;

    public static string bannerID1   = "YOUR_BANNER_AD_UNIT_ID";
    public static string bannerID2   = "YOUR_BANNER_AD_UNIT_ID";
    public static string interstitialID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    public static string videoID = "YOUR_VIDEO_AD_UNIT_ID";

    public static bool adsActive;
    public static int removeAds = 0;

}
