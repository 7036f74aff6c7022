/*
 * Shows the match-3 screen's state. StartUI sets each cash item cover from a saved flag (key
 * "ItemCovers" plus its index, on by default), hides the jelly mon selection and fills the labels.
 * UIUpdate reads moves, score and missions from MatchManager and MissionManager. It can be called
 * again whenever those change.
 */
using System.Collections.Generic;
using UnityEngine;

// The match-3 screen's UI (GAMESTATE.ThreeMatch): moves, score, missions, cash item covers.
public class UI_ThreeMatch : UI_Base
{
    public static UI_ThreeMatch Instance;

    public List<GameObject> CashItemCovers = new List<GameObject>();
    public UILabel m_MoveLabel;
    public UILabel m_ScoreLabel;
    public List<UILabel> m_ListMissionLabel = new List<UILabel>();
    public GameObject m_JellyMonSelect;

    void Awake()
    {
        Instance = this;
    }

    public override void StartUI()
    {
        GoogleAnalytics_Manager.Instance.LogScreen("ThreeMatch Screen");
        for (int i = 0; i < CashItemCovers.Count; i++)
        {
            // Cover i is shown unless its saved flag is false.
            CashItemCovers[i].SetActive(SecurityPlayerPrefs.GetBool("ItemCovers" + i, true));
        }
        m_JellyMonSelect.SetActive(false);
        UIUpdate();
    }

    public override void EndUI()
    {

    }

    // moves left, score and what each mission still needs
    public void UIUpdate()
    {
        MatchManager match = MatchManager.Instance;
        // Does nothing until a match with stage data exists.
        if (match == null || match.m_CSD == null)
        {
            return;
        }
        m_MoveLabel.text = match.m_CSD.limit_Move.ToString();
        m_ScoreLabel.text = match.m_Score.ToString();
        List<MissionInfo> missions = MissionManager.Instance.List_MsInfo_PC;
        // Labels beyond the mission count are hidden. For example, with 3 labels and 2 missions,
        // labels 0 and 1 show "type kind count" and label 2 is hidden.
        for (int i = 0; i < m_ListMissionLabel.Count; i++)
        {
            m_ListMissionLabel[i].gameObject.SetActive(i < missions.Count);
            if (i < missions.Count)
            {
                m_ListMissionLabel[i].text = missions[i].type + " " + missions[i].kind + " " + missions[i].count;
            }
        }
    }

    public void JellyMon_Select(bool select)
    {
        m_JellyMonSelect.SetActive(select);
    }

    // the tutorial has shown a cash item: its cover comes off
    public void TutorialCashItemInit(int index)
    {
        // Only hides the cover; the saved flag is left unchanged.
        CashItemCovers[index].SetActive(false);
    }
}
