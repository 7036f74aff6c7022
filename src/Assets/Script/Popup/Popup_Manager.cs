/*
 * Keeps a stack of open popups drawn from popup_list, with the top one last. Popup_Push opens the
 * entry at popup_index and calls a parameterless Init on its scripts, and Popup_Pop closes the top
 * one. Each frame Escape goes to the top popup's BackClickPop, whose default closes it through
 * Popup_Pop. The ad methods show an interstitial only when GameManager's data is not ads-free and
 * its display flag is set.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// Opens popups by index (popup_list) on a stack.
public class Popup_Manager : MonoBehaviour
{
    public static Popup_Manager INSTANCE;

    public int popup_index;
    public bool addfree_popupchk;
    public List<GameObject> popup_list = new List<GameObject>();

    // 열린 팝업들, 맨 뒤가 맨 위
    private List<GameObject> m_Stack = new List<GameObject>();

    void Awake()
    {
        INSTANCE = this;
    }

    void Update()
    {
        // 뒤로가기 버튼은 맨 위 팝업으로
        if (Input.GetKeyDown(KeyCode.Escape) && m_Stack.Count > 0)
        {
            BackClickPop pop = m_Stack[m_Stack.Count - 1].GetComponent<BackClickPop>();
            if (pop != null)
            {
                pop.BackButtonClick();
            }
        }
    }

    public GameObject TopPopup()
    {
        return m_Stack.Count > 0 ? m_Stack[m_Stack.Count - 1] : null;
    }

    public void Popup_Push()
    {
        GameObject pop = popup_list[popup_index];
        // Removing first keeps a popup in the stack only once; pushing one that is already open
        // brings it to the top.
        m_Stack.Remove(pop);
        m_Stack.Add(pop);
        pop.SetActive(true);

        // Init 이 있는 팝업만
        foreach (MonoBehaviour c in pop.GetComponents<MonoBehaviour>())
        {
            // GetMethod with these arguments finds only a public Init with no parameters, so
            // scripts without one are left alone.
            MethodInfo init = c.GetType().GetMethod("Init", System.Type.EmptyTypes);
            if (init != null)
            {
                init.Invoke(c, null);
            }
        }
    }

    public void Popup_Pop()
    {
        if (m_Stack.Count == 0)
        {
            return;
        }
        GameObject pop = m_Stack[m_Stack.Count - 1];
        m_Stack.RemoveAt(m_Stack.Count - 1);
        pop.SetActive(false);
    }

    // 이어하기 광고: 시간이 됐으면 보여주고 다시 잰다
    public void ResumeAdsChk()
    {
        if (!GameManager.Instance.m_GameData.AdsFreeChk && GameManager.Instance.m_add_displaychk)
        {
            AdMob_Manager.Instance.Show_Interstitial();
            GameManager.Instance.ResumeAdsTimechk();
        }
    }

    // 게임 끝 광고를 보여줄 때인지
    public bool addisplaychk()
    {
        return !GameManager.Instance.m_GameData.AdsFreeChk && GameManager.Instance.m_gameresult_add_displaychk;
    }

    public void adddisplaysetting()
    {
        GameManager.Instance.m_gameresult_add_displaychk = false;
        AdMob_Manager.Instance.Show_Interstitial();
        GameManager.Instance.GameResultAddChk();
    }
}
