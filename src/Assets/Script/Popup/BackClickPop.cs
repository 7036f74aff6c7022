using System;
using UnityEngine;

// Base of the popups that close on the back button.
public class BackClickPop : MonoBehaviour
{
    public virtual void BackButtonClick()
    {
        throw new NotImplementedException();
    }
}
