using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Shows an interstitial between games from one object kept across scenes, never once Noads is 1.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;
    public string interstitialId = "INTERSTITIAL_AD_UNIT_ID_PLACEHOLDER";
    InterstitialAd interstitial;

    void Start()
    {
        // A copy made when the Start scene reloads destroys itself, so only the first instance stays.
        if (Instance != null)
        {
            Destroy(transform.gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(transform.gameObject);
        RequestInterstitial();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void CheckAds()
    {
        if (PlayerPrefs.GetInt("Noads") == 1)
            return;
        if (interstitial.IsLoaded())
            interstitial.Show();
        RequestInterstitial();
    }
}
