// Stand-in for AdMob: no ads here; it records that the banner and full-screen ads were asked for.
using UnityEngine;

public class AdMob_Manager
{
    public static AdMob_Manager Instance = new AdMob_Manager();

    public bool BannerShown;
    public int InterstitialAsked;

    public void Init_Banner()
    {
        BannerShown = true;
        Debug.Log("AdMob_Manager.Init_Banner");
    }

    // a full-screen ad; none can be loaded here
    public void Show_Interstitial()
    {
        InterstitialAsked++;
        Debug.Log("AdMob_Manager.Show_Interstitial: no ad loaded");
    }
}
