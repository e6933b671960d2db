// Stand-in for the ad service: it shows no ad, it prints one line of what it was asked to show. No
// ad is watched to the end, so a rewarded video grants nothing.
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void ShowBannerAtTop() => Debug.Log("Ad: banner at top");

    public void HideBanner() => Debug.Log("Ad: hide banner");

    public void ShowInterstitial() => Debug.Log("Ad: interstitial");

    public void showHezap_elseAplovin() => Debug.Log("Ad: quit video");

    public void showRewarded_UnityElseApplovin() => Debug.Log("Ad: rewarded video");
}
