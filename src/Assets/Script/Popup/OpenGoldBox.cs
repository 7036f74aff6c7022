/*
 * A gold-box opening effect. On Start it plays the buy sound, blocks touch for one second, hides
 * itself, pushes popup 9 and then turns touch back on.
 */
using UnityEngine;
using System.Collections;

public class OpenGoldBox : MonoBehaviour
{

    void Start()
    {
        StartCoroutine(popupdisplay());
        Singleton<SoundManager>.Instance.PlayEffect("buy");
    }

    IEnumerator popupdisplay()
    {
        GameManager.Instance.m_isTouch = false;
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
            Popup_Manager.INSTANCE.popup_index = 9;
        Popup_Manager.INSTANCE.Popup_Push();
        GameManager.Instance.m_isTouch = true;

    }

}
