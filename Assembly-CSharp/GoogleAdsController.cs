using System;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Loads an interstitial ad; player_move sends ShowInterstitial when a run ends.
/// </summary>
[Serializable]
public class GoogleAdsController : MonoBehaviour
{
    public string AdUnitId;
    private InterstitialAd Interstitial;

    public void Start()
    {
        RequestInterstitial();
    }

    /// <summary>
    /// FullAds_Redy 1 tells player_move that an ad has loaded.
    /// </summary>
    public void RequestInterstitial()
    {
        InterstitialAd.Load(AdUnitId, (InterstitialAd ad) =>
        {
            Interstitial = ad;
            PlayerPrefs.SetInt("FullAds_Redy", 1);
        });
    }

    public void ShowInterstitial()
    {
        Interstitial.Show();
        RequestInterstitial();
    }
}
