// Stand-in for Google Mobile Ads (not the ad service): an interstitial loads a blank ad and prints
// that it showed.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = request != null; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            Console.WriteLine("Interstitial ad shown: " + adUnitId);
            loaded = false;
        }
    }

    // Bare declarations that the plug-in's interface files name.
    public class AdSize { }
    public class AdPosition { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
