// Stand-in for AdMob: no ads here; it records that the banner was asked for.
using UnityEngine;

public class AdMob_Manager
{
    public static AdMob_Manager Instance = new AdMob_Manager();

    public bool BannerShown;

    public void Init_Banner()
    {
        BannerShown = true;
        Debug.Log("AdMob_Manager.Init_Banner");
    }
}
