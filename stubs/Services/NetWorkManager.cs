// Stand-in for the game's server connection: the server cannot be reached here, so requests get no answer; it keeps what was sent.
using System.Collections.Generic;
using UnityEngine;

public class NetWorkManager
{
    public static NetWorkManager instance = new NetWorkManager();

    public List<string> SentCoupons = new List<string>();

    public void Req_confirmCoupon(string coupon)
    {
        SentCoupons.Add(coupon);
        Debug.Log("NetWorkManager.Req_confirmCoupon(" + coupon + "): server not reachable");
    }
}
