/*
 * Runs a tutorial made of phases (Pases), each split into numbered sections of TutorialOrder
 * objects. Tutorial_Start loads a stage's saved data, picks the full or mini text panel, and
 * builds the phase objects and their sections. Actor and NextActor then step through sections and
 * phases, wrapping to the first phase after the last. OnPlayButton closes the panels and rewinds
 * to the first phase, and Tutorial_End destroys the built phases. isTutorial marks that the phases
 * are already built, so later loads only reset them until Tutorial_Init or Tutorial_End clears it.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    public bool isTutorial = false;
    [HideInInspector]
    public static TutorialManager Instance;
    public TutorialInfo CurrentInfo;
    public GameObject RootObj;
    //--------------------------------------UI -------------------------------------------
    public GameObject UIRootObj;
    public GameObject UIRootObjMini;
    public GameObject BGObj;
    public GameObject PaseObj;

    public UILabel Text;
    public UILabel TextMini;

    public bool isClose = true;
    /// <summary>
    /// Index of the phase being shown; it also selects that phase's entry in
    /// CurrentInfo.m_TextTableIndex.
    /// </summary>
    public int PaseIndex;
    //---------------------------------------------------------------------------------------
    public List<TutorialItem> Items = new List<TutorialItem>();
    public List<TutorialItem> AnimationItems = new List<TutorialItem>();
    public List<TutorialItem> Panels = new List<TutorialItem>();
    public List<GameObject> Particles = new List<GameObject>();

    public float PlayTimeSpeed = 1;

    /// <summary>
    /// Number of NextActor calls since the current section started, passed to that section's
    /// isReady check.
    /// </summary>
    private int orderCount;
    /// <summary>
    /// Index of the section most recently started in the current phase; it is the one asked whether
    /// it is ready to advance.
    /// </summary>
    private int orderIndex;
    /// <summary>
    /// Set after an empty section is skipped, so the next section starts without a readiness check.
    /// </summary>
    private bool emptySectionSkipped;
    /// <summary>
    /// Item cover index switched on for this tutorial; -1 means none, and OnPlayButton undoes it
    /// and resets it.
    /// </summary>
    private int OnCachItemIndex = -1;

    public void Awake()
    {
        Instance = this;
        if (CurrentInfo == null)
        {
            CurrentInfo = GetComponent<TutorialInfo>();
        }
    }
    /// <summary>
    /// Restarts the current phase from section 0: clears the counters, shows that phase's text and
    /// activates its object.
    /// </summary>
    public void Actor()
    {
        orderIndex = 0;
        orderCount = 0;
        SetText();
        CurrentInfo.Pases[PaseIndex].gameObject.SetActive(true);
        NextActor(0);
    }
    /// <summary>
    /// Starts section index if the running section allows it, or moves to the next phase once index
    /// passes the last section.
    /// </summary>
    public void NextActor(int index)// 다음 단계로 
    {
        if (this.CurrentInfo.Pases[this.PaseIndex].SectionrList.Count <= index)
        {
            SetText();
            // After the last phase, the tutorial resets and starts again at phase 0. For example,
            // with 3 phases and PaseIndex 2, play returns to phase 0.
            if (CurrentInfo.Pases.Count <= PaseIndex + 1)
            {
                CurrentInfo.ResetTutorial();
                CurrentInfo.Pases[PaseIndex].gameObject.SetActive(false);
                PaseIndex = 0;
                Actor();
            }
            else
            {
                CurrentInfo.Pases[PaseIndex].gameObject.SetActive(false);
                PaseIndex++;
                Actor();
            }
        }
        else
        {
            orderCount++;
            // Section 0 always starts. Any later section starts only after a skipped empty section
            // or once the running section reports ready for this call count, otherwise the call
            // only raises orderCount.
            if (index == 0 || emptySectionSkipped || CurrentInfo.Pases[PaseIndex].SectionrList[orderIndex].isReady(orderCount))
            {
                // A section with no orders is stepped over by recursing to the next index, which
                // may chain through several empty sections or finish the phase.
                if (CurrentInfo.Pases[PaseIndex].SectionrList[index].OrderList.Count == 0)
                {
                    emptySectionSkipped = true;
                    orderCount = 0;
                    NextActor(index + 1);
                }
                else
                {
                    CurrentInfo.Pases[PaseIndex].SectionrList[index].Actor();
                    orderCount = 0;
                    emptySectionSkipped = false;
                    orderIndex = index;
                }
            }
        }
    }

    void SetText()
    {
        // Labels change only when a text entry exists for this phase; otherwise they keep the
        // previous text.
        if (CurrentInfo.m_TextTableIndex.Count > PaseIndex)
        {
            Text.text = TableDataManager.Instance.GetLocalizeText(CurrentInfo.m_TextTableIndex[PaseIndex]);
            TextMini.text = TableDataManager.Instance.GetLocalizeText(CurrentInfo.m_TextTableIndex[PaseIndex]);
        }
    }
    //---------------------------------------Load Save------------------------------------------
    public void Tutorial_Start(int stage, int start_page = 0, int end_page = 10)
    {
        if (LoadTutorial(stage))
        {
            isClose = false;
            Actor();

            // The tutorial's seed list replaces Board.List_Seed entry by entry, and the board is
            // flagged to use it.
            if (CurrentInfo.List_Seed != null && CurrentInfo.List_Seed.Count > 0)
            {
                Board.isTutorialSeed = true;
                Board.List_Seed.Clear();
                for (int i = 0; i < CurrentInfo.List_Seed.Count; i++)
                {
                    Board.List_Seed.Add(CurrentInfo.List_Seed[i]);
                }
            }
        }
    }

    /// <summary>
    /// Returns false when no save exists for the stage, leaving the tutorial closed. Otherwise it
    /// shows the panels and either builds the phases or, if they are already built, only resets
    /// them.
    /// </summary>
    public bool LoadTutorial(int stage)
    {
        TutorialSaveInfo loadInfo = DataManager.LoadTutorial(stage);
        if (loadInfo != null)
        {
            UiSetToLoad(loadInfo);

            if (isTutorial)
            {
                CurrentInfo.ResetTutorial();
                return true;
            }
            else
            {
                LoadTutorial(loadInfo);
                return true;
            }
        }
        else
        {
            return false;
        }
    }
    void UiSetToLoad(TutorialSaveInfo loadInfo)
    {
        // The full panel is used for PanelY above 3 and the mini one otherwise. For example, 4
        // gives the full panel and 3 gives the mini panel.
        if (loadInfo.PanelY > 3)
        {
            UIRootObj.SetActive(true);
            UIRootObjMini.SetActive(false);
        }
        else
        {
            UIRootObjMini.SetActive(true);
            UIRootObj.SetActive(false);
        }

        RootObj.SetActive(true);
        BGObj.SetActive(true);
    }
    /// <summary>
    /// Replaces the phase list with one instantiated PaseObj per saved phase, parented under
    /// RootObj. Only the first is left active, then the sections are grouped and the optional item
    /// cover is applied.
    /// </summary>
    void LoadTutorial(TutorialSaveInfo loadInfo)
    {
        isTutorial = true;
        CurrentInfo.Pases.Clear();
        CurrentInfo.m_TextTableIndex.Clear();
        for (int i = 0; i < loadInfo.PaseInfos.Count; i++)
        {
            GameObject obj = GameObject.Instantiate(PaseObj);
            TutorialPase pase = obj.GetComponent<TutorialPase>();
            CurrentInfo.Pases.Add(pase);

            // The text indices are added in the same order as the phases, so both lists share the
            // same index.
            CurrentInfo.m_TextTableIndex.Add(loadInfo.PaseInfos[i].TextTableIndex);

            pase.transform.parent = RootObj.transform;
            pase.Init(loadInfo.PaseInfos[i]);

            if (i == 0)
            {
                obj.SetActive(true);
            }
            else
            {
                obj.SetActive(false);
            }
        }

        CurrentInfo.List_Seed = loadInfo.List_Seed;
        PlayTimeSpeed = loadInfo.PlayTimeSpeed;
        InitInfo(CurrentInfo);

        CurrentInfo.m_Stage = loadInfo.Stage;
        //ResetCashItem
        if (loadInfo.OnItemCover != -1)
        {
            // Clears the stored pref for this cover and marks the cover active in the game data,
            // keeping the index so OnPlayButton can undo it.
            SecurityPlayerPrefs.SetBool("ItemCovers" + loadInfo.OnItemCover, false);
            if (GameManager.Instance != null)
            {
                GameManager.Instance.m_GameData.CashItemCover[loadInfo.OnItemCover] = true;
            }
            OnCachItemIndex = loadInfo.OnItemCover;
        }
    }
    void InitInfo(TutorialInfo tutorialInfo)
    {
        foreach (var pase in tutorialInfo.Pases)
        {
            pase.SectionrList.Clear();
            //각 단계에 속해있는 Orders
            List<TutorialOrder> tempOrders = new List<TutorialOrder>();
            tempOrders.AddRange(pase.GetComponentsInChildren<TutorialOrder>(true));

            //같은 단계에 포함된 Order들을 오더숫자 별로 정리후 List에 넣어줌
            var sec = new TutorialSection[FindListOrder(tempOrders) + 1];//Order번호 -1로 들어가기때문에 +1  
            // Section indices run from 0 to the highest Order. For example, orders 0 and 2 give
            // three sections, and section 1 stays empty so NextActor skips it.
            for (int a = 0; a < sec.Length; a++)
            {
                sec[a] = new TutorialSection();
            }

            foreach (TutorialOrder tutorialOrder in tempOrders)
            {
                // Orders flagged isNotUseOrder are left out of every section.
                if (tutorialOrder != null && !tutorialOrder.isNotUseOrder)
                {
                    sec[tutorialOrder.Order].OrderIndex = tutorialOrder.Order;
                    sec[tutorialOrder.Order].OrderList.Add(tutorialOrder);
                }
            }
            pase.SectionrList.AddRange(sec);
        }
    }
    /// <summary>
    /// Returns the highest Order number among the orders, or 0 when the list is empty, so at least
    /// one section is always created.
    /// </summary>
    int FindListOrder(List<TutorialOrder> tutorialOrders)
    {
        int maxOrder = 0;
        foreach (var Order in tutorialOrders)
        {
            if (Order != null && maxOrder < Order.Order)
            {
                maxOrder = Order.Order;
            }
        }
        return maxOrder;
    }
    //------------------------------Load End------------------------------------
    public TutorialItem FindIDToItem(int id)
    {
        if (id >= 0)
        {
            // Phase index is the id divided by 1000 and truncated. For example, id 2005 looks in
            // phase 2.
            int pase = (int)(id * 0.001f);

            TutorialItem item = CurrentInfo.Pases[pase].FindIDToItem(id);
            return item;
        }
        return null;
    }
    public TutorialOrder FindIDToOrder(int id)
    {
        if (id >= 0)
        {
            int pase = (int)(id * 0.001f);
            return CurrentInfo.Pases[pase].FindIDToOrder(id);
        }
        return null;
    }
    //----------------------UI Event--------------------------------------
    public void Tutorial_Show()
    {
        SoundManager.Instance.PlayEffect("popup");
    }
    public void OnPlayButton()
    {
        PaseIndex = 0;
        // The full panel is checked first, and only the active one is closed and returned to the
        // game.
        if (UIRootObj.activeInHierarchy)
        {
            UIRootObj.SetActive(false);
            UIRootObj.GetComponent<Parent_Pop>().ComeBackGame();
        }
        else if (UIRootObjMini.activeInHierarchy)
        {
            UIRootObjMini.GetComponent<Parent_Pop>().ComeBackGame();
            UIRootObjMini.SetActive(false);
        }

        SoundManager.Instance.PlayEffect("play_click");
        RootObj.SetActive(false);
        BGObj.SetActive(false);
        isClose = true;
        CurrentInfo.ResetTutorial();
        // Only phase 0 is left active, so the next Actor begins from the start.
        for (int i = 0; i < CurrentInfo.Pases.Count; i++)
        {
            if (i == 0)
            {
                CurrentInfo.Pases[i].gameObject.SetActive(true);
            }
            else
            {
                CurrentInfo.Pases[i].gameObject.SetActive(false);
            }
        }

        //캐쉬 아이템 초기화
        if (OnCachItemIndex != -1)
        {
            UI_ThreeMatch.Instance.TutorialCashItemInit(OnCachItemIndex);
            OnCachItemIndex = -1;
        }

    }
    //----------------------UI Event End--------------------------------------
    public void Tutorial_Init(bool pageinit = false)
    {
        // Passing true keeps isTutorial set, so the built phases are reused on the next load.
        if (!pageinit)
        {
            isTutorial = false;
        }
    }

    public void Tutorial_End()
    {
        Debug.Log("----------------------Tutorial_End--------------------------");
        // Destroys each built phase object from last to first, skipping null entries.
        for (int i = CurrentInfo.Pases.Count - 1; i >= 0; i--)
        {
            if (CurrentInfo.Pases != null && CurrentInfo.Pases[i] != null)
            {
                Destroy(CurrentInfo.Pases[i].gameObject);
            }
        }
        isTutorial = false;
    }

    public void OnClick_Skip()
    {
        Tutorial_Init();
        SoundManager.Instance.PlayEffect("play_click");
    }


}
