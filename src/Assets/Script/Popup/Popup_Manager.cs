using System;
using System.Collections.Generic;
using UnityEngine;

// Opens popups by index (popup_list) on a stack.
public class Popup_Manager : MonoBehaviour
{
    public static Popup_Manager INSTANCE;

    public int popup_index;
    public bool addfree_popupchk;
    public List<GameObject> popup_list = new List<GameObject>();

    public void Popup_Push()
    {
        throw new NotImplementedException();
    }

    public void Popup_Pop()
    {
        throw new NotImplementedException();
    }

    public void ResumeAdsChk()
    {
        throw new NotImplementedException();
    }

    public bool addisplaychk()
    {
        throw new NotImplementedException();
    }

    public void adddisplaysetting()
    {
        throw new NotImplementedException();
    }
}
