// Stand-in for the ad service's SDK (interstitial ads): there is no ad server here, so a load
// reports loaded at once, and showing an ad prints a line and keeps that it was shown.
using System;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        readonly string adUnitId;
        public bool Shown { get; private set; }

        InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public static void Load(string adUnitId, Action<InterstitialAd> loaded) => loaded(new InterstitialAd(adUnitId));

        public void Show()
        {
            Shown = true;
            UnityEngine.Debug.Log("interstitial ad shown: " + adUnitId);
        }
    }
}
