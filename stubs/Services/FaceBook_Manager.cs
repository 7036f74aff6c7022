// Stand-in for the Facebook SDK: Facebook cannot be reached here, so login fails.
using System;
using UnityEngine;

public class FaceBook_Manager
{
    public static FaceBook_Manager Instance = new FaceBook_Manager();
    public static bool IsLoggedIn;

    public void FBLogin(Action<bool, string> callback)
    {
        Debug.Log("FaceBook_Manager.FBLogin: offline");
        callback(false, "offline");
    }

    public void FBLogout()
    {
        IsLoggedIn = false;
        Debug.Log("FaceBook_Manager.FBLogout");
    }
}
