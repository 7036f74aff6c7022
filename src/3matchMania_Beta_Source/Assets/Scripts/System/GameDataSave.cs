/*
 * Holds the player's saved progress and settings in memory and fills them from SecurityPlayerPrefs
 * under fixed key strings. Per-stage records of type SSD live in Dic_SSD, a cache in front of
 * PlayerPrefs JSON stored under "SSD" plus the stage index. SSD_GetData reads through that cache,
 * and SSD_Save writes to both the cache and the prefs. LoadData_PlayerPrefs needs GameManager's
 * world data loaded first, because it ends by filling the cache for every stage.
 */
using System.Collections.Generic;

// 저장 데이터 (PlayerPrefs 의 키 이름은 저장하는 쪽과 같게)
public class GameData
{
    public bool GamePlayFirst;
    public int HotTimeDay;
    public bool HotTimeHour1;
    public bool HotTimeHour2;
    public bool HotTimeHour3;
    public int AcvStageIndex;
    public int AcvStarIndex;
    public int AcvComboIndex;
    public int AcvScoreIndex;
    public List<int> MyItemCnt = new List<int>();
    public bool LoginChk;
    public bool AdsFreeChk;
    public int NowMissionLevel;
    public bool BeforeSuperSale;
    public int MyBestScore;
    public int Notification;
    public bool Effect_Snd;
    public bool Bg_Snd;
    public int CurrentPart;
    public int CurrentStage;
    public int MyStar;
    public int MyGold;
    public bool[] CashItemCover = new bool[3];
    public Dictionary<int, SSD> Dic_SSD = new Dictionary<int, SSD>();

    public void LoadData_PlayerPrefs(bool flag)
    {
        // When a key is absent the defaults apply: a new player counts as a first play and starts
        // at part and stage 0 with no gold or stars.
        GamePlayFirst = SecurityPlayerPrefs.GetBool("GamePalyFirst", true);
        CurrentPart = SecurityPlayerPrefs.GetInt("CurrenPart", 0);
        CurrentStage = SecurityPlayerPrefs.GetInt("CurrentStage", 0);
        MyGold = SecurityPlayerPrefs.GetInt("MyGold", 0);
        MyStar = SecurityPlayerPrefs.GetInt("MyStar", 0);
        MyItemCnt.Clear();
        // The length of CashItemCover, three, sets how many item slots are read, keys MyItem0 to
        // MyItem2 and ItemCovers0 to ItemCovers2; MyItemCnt is cleared first so a reload does not
        // append.
        for (int i = 0; i < CashItemCover.Length; i++)
        {
            MyItemCnt.Add(SecurityPlayerPrefs.GetInt("MyItem" + i, 0));
            CashItemCover[i] = SecurityPlayerPrefs.GetBool("ItemCovers" + i, true);
        }
        Effect_Snd = SecurityPlayerPrefs.GetBool("isEffect", true);
        Bg_Snd = SecurityPlayerPrefs.GetBool("isBGM", true);
        Notification = SecurityPlayerPrefs.GetInt("notification", 1);
        NowMissionLevel = SecurityPlayerPrefs.GetInt("nowmissionlevel", 0);
        // These three flags are stored as ints, and only the value 1 means true.
        BeforeSuperSale = SecurityPlayerPrefs.GetInt("beforesupersale", 0) == 1;
        HotTimeDay = SecurityPlayerPrefs.GetInt("HotTimeDay", 0);
        HotTimeHour1 = SecurityPlayerPrefs.GetBool("HotTimeHour1", false);
        HotTimeHour2 = SecurityPlayerPrefs.GetBool("HotTimeHour2", false);
        HotTimeHour3 = SecurityPlayerPrefs.GetBool("HotTimeHour3", false);
        AcvStageIndex = SecurityPlayerPrefs.GetInt("AcvStageIndex", 0);
        AcvStarIndex = SecurityPlayerPrefs.GetInt("AcvStarIndex", 0);
        AcvComboIndex = SecurityPlayerPrefs.GetInt("AcvComboIndex", 0);
        AcvScoreIndex = SecurityPlayerPrefs.GetInt("AcvScoreIndex", 0);
        MyBestScore = SecurityPlayerPrefs.GetInt("GPGSmybestscore", 0);
        LoginChk = SecurityPlayerPrefs.GetInt("Login", 0) == 1;
        AdsFreeChk = SecurityPlayerPrefs.GetInt("addfreechk", 0) == 1;

        Dic_SSD.Clear();
        // Each stage's record is loaded once here; a stage with no saved key gets a fresh SSD,
        // which is cached but not written to prefs until SSD_Save.
        foreach (Stage stage in GameManager.Instance.m_WorldData.AllStages())
        {
            SSD_GetData(stage.index);
        }
    }

    public SSD SSD_GetData(int stage)
    {
        SSD data;
        if (!Dic_SSD.TryGetValue(stage, out data))
        {
            data = DataManager.LoadFromPlayerPrefs<SSD>("SSD" + stage) ?? new SSD();
            Dic_SSD[stage] = data;
        }
        return data;
    }

    /// <summary>
    /// Replaces the cached record and persists it at once; callers that change an object from
    /// SSD_GetData must still call this for the change to be saved.
    /// </summary>
    public void SSD_Save(int stage, SSD data)
    {
        Dic_SSD[stage] = data;
        DataManager.SaveToPlayerPrefs("SSD" + stage, data);
    }
}
