using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Holds the store links and shows the interstitial and banner ads.
/// </summary>
public class AdManager : MonoBehaviour
{
    public string FreeApp;
    public string Rate;

    public void ShowAdmobAd()
    {
        new InterstitialAd().Show();
    }

    public void ShowBanner()
    {
        new BannerView().Show();
    }
}
