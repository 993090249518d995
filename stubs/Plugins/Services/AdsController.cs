// Stand-in for the ad service: no ad loads or shows here; it prints what it is asked. Whether the
// player bought no-ads is kept in PlayerPrefs.
using UnityEngine;
using UnityEngine.Purchasing;

public static class AdsController
{
    const string ADS_DEACTIVATED_SAVE = "isAdsDeactivated";

    public static bool isAdsReviveUsed;

    public static bool isRewardedLoaded
    {
        get { return false; }
    }

    public static bool isAdsDeactivated
    {
        get { return PlayerPrefs.GetInt(ADS_DEACTIVATED_SAVE, 0) == 1; }
        private set { PlayerPrefs.SetInt(ADS_DEACTIVATED_SAVE, value ? 1 : 0); }
    }

    public static void Initialize()
    {
        Debug.Log("Ads: initialized, ads " + (isAdsDeactivated ? "off" : "on"));
    }

    public static void ShowInterstetial()
    {
        Debug.Log(isAdsDeactivated ? "Ads: interstitial skipped, ads are off" : "Ads: interstitial requested");
    }

    public static void NoAdsPurchased(Product product)
    {
        isAdsDeactivated = true;
        Debug.Log("Ads: deactivated");
    }
}
