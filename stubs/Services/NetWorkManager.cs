// Stand-in for the game's server connection: the server cannot be reached here, so requests get no answer.
using UnityEngine;

public class NetWorkManager
{
    public static NetWorkManager instance = new NetWorkManager();

    public void Req_confirmCoupon(string coupon)
    {
        Debug.Log("NetWorkManager.Req_confirmCoupon(" + coupon + "): server not reachable");
    }
}
