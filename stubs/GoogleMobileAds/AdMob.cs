// Stand-in for the Google mobile-ads plugin: the request and size types its interfaces name, and
// AdMob, the ad service that GameScript.ShowBanner calls. It shows no ad: it prints and counts.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdSize { }
}

public class AdMob : MonoBehaviour
{
    public static AdMob Instance;
    public int interstitialsShown;

    void Awake()
    {
        Instance = this;
    }

    public void ShowInterstitialBanner()
    {
        interstitialsShown++;
        Debug.Log("interstitial ad shown");
    }
}
