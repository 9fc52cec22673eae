// Stand-in for the Google Mobile Ads plug-in: the types that src/GoogleMobileAds names, and an
// interstitial and a banner that print when shown. No ad server is reached.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class InterstitialAd
    {
        public void Show()
        {
            Console.WriteLine("ad interstitial shown");
        }
    }

    public class BannerView
    {
        public void Show()
        {
            Console.WriteLine("ad banner shown");
        }
    }
}
