using UnityEngine;

// Base of the popups that close on the back button.
public class BackClickPop : MonoBehaviour
{
    public virtual void BackButtonClick()
    {
        Popup_Manager.INSTANCE.Popup_Pop();
    }
}
