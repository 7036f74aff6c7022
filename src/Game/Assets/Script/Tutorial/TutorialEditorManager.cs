/*
 * Editor-side scene driver for building tutorials. On Start it hands InfoToBeCreated, the phase
 * index and the playback speed to the TutorialManager, hides every phase and starts playback.
 * SaveTutorial turns each listed phase into a TutorialPaseInfo, bundles them into a
 * TutorialSaveInfo and stores it under Stage through DataManager. TutorialInfo holds the authored
 * phases, seed colors and text indices, and TutorialSaveInfo is the record that gets written.
 */
using System.Collections.Generic;

using UnityEngine;

public class TutorialEditorManager : MonoBehaviour
{    
    public TutorialManager TutorialManager;
    public List<TutorialPase> TutorialPases = new List<TutorialPase>();
    public TutorialInfo InfoToBeCreated;
    public List<GameObject> Particles = new List<GameObject>();
    public GameObject RootObj;
    public TutorialPase PaseObj;
    public string TutorialInfoPath = "Assets/Prefab/7Tutorial/Objet/";
    [HideInInspector]
    public eActivateItem ActivateItem = eActivateItem.None;
    [Range(0.1f, 3)]
    public float PlayTimeSpeed = 1;
    [HideInInspector]
    public int PanelX;
    [HideInInspector]
    public int PanelY;
    [HideInInspector]
    public int Stage = 0;
    [HideInInspector]
    public int PaseIndex;
    [HideInInspector]
    public int ListOrder
    {
        // Returns the highest Order among all TutorialOrder components in the children, or 0 when
        // there are none.
        get
        {   
            int maxOrder = 0;
            var orders = GetComponentsInChildren<TutorialOrder>();
            for (int i = 0; i < orders.Length; ++i)
            {
                if(maxOrder < orders[i].Order)
                {
                    maxOrder = orders[i].Order;
                }
            }
            return maxOrder;
        }
    }
    //--------------------------------------------------------------------------|

    void Awake()
    {
        // Unity runs Awake before Start, so the localizing table is loaded before playback begins.
        Singleton<TableDataManager>.Instance.Load_LocalizingTable();
    }
    //--------------------------------------------------------------------------|
    void Start()
    {  
        TutorialManager.CurrentInfo = InfoToBeCreated;
        TutorialManager.PaseIndex = PaseIndex;
        TutorialManager.PlayTimeSpeed = PlayTimeSpeed;

        // Every phase starts inactive before Actor is called.
        foreach (var pase in TutorialManager.CurrentInfo.Pases)
        {
            pase.gameObject.SetActive(false);
        }
        TutorialManager.Actor();
    }

    //--------------------------------------------------------------------------|

    public void SaveTutorial()
    {
        TutorialManager.Awake();
        TutorialManager.CurrentInfo = InfoToBeCreated;
        List<TutorialPaseInfo> infos = new List<TutorialPaseInfo>();

        TutorialSaveInfo saveInfo = new TutorialSaveInfo();
        saveInfo.Stage          = Stage;
        saveInfo.PanelY         = PanelY;
        saveInfo.List_Seed      = InfoToBeCreated.List_Seed;

        for (int i = 0; i < TutorialPases.Count; i++)
        {
            var paseInfo = TutorialPases[i].GetInfo();
            // A phase without its own text index reuses the last one: indices [5, 7] with three
            // phases give 5, 7, 7. An empty list leaves the default of 0.
            if(InfoToBeCreated.m_TextTableIndex.Count > i)
                paseInfo.TextTableIndex = InfoToBeCreated.m_TextTableIndex[i];
            else if (InfoToBeCreated.m_TextTableIndex.Count > 0)
                paseInfo.TextTableIndex = InfoToBeCreated.m_TextTableIndex[InfoToBeCreated.m_TextTableIndex.Count - 1];
            infos.Add(paseInfo);

        }

        saveInfo.PlayTimeSpeed = PlayTimeSpeed;
        saveInfo.PaseInfos       = infos;
        // The enum is stored as its integer value; TutorialSaveInfo defaults this field to -1 when
        // it is never set.
        saveInfo.OnItemCover     = (int)ActivateItem;
        DataManager.SaveTutorial(Stage, saveInfo);

    }
    //--------------------------------------------------------------------------|
}

[System.Serializable]
public class TutorialInfo : MonoBehaviour
{
    public int               m_Stage;
    public List<TutorialPase> Pases = new List<TutorialPase>();
    public List<ColorType>    List_Seed;
    public List<int>          m_TextTableIndex = new List<int>();

    /// <summary>
    /// Resets each phase, which in turn resets its sections and their orders.
    /// </summary>
    public void ResetTutorial()
    {
        foreach (var pase in Pases)
        {
            pase.ResetPase();
        }
    }
}

/// <summary>
/// Plain record for one stage. List_Seed and PaseInfos hold the list objects they were given, not
/// copies.
/// </summary>
public class TutorialSaveInfo
{
    public int                   Stage;
    public int                   PanelY;
    public List<ColorType>    List_Seed;
    public float PlayTimeSpeed = 1;
    public List<TutorialPaseInfo> PaseInfos = new List<TutorialPaseInfo>();
    public int OnItemCover	= -1;
}
