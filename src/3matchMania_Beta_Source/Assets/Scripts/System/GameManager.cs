/*
 * Boots the game and holds the flags that other scripts share through the static Instance. Awake
 * sets up the singleton and frame settings. Start enters the Main state and runs the Process
 * coroutine. Process loads the tables over several frames, advancing the loading bar before each
 * frame break. It then loads saved data, applies first-run, ad and sale-timer setup in
 * GameSetting, picks the language, and checks network time for hot-time rewards. SetGameState
 * swaps cameras, the world map and the active UI root. The achievement and leaderboard methods
 * compare progress against table thresholds, report to GPGS_Manager, and save their indices
 * through SecurityPlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Mytruck
{
    public int truckindex;
    public int truckgrade;
}

public class myfoodtruckdata
{
    public int m_MyFoodTruckGrade;
    public List<Mytruck> gradelist = new List<Mytruck>();
}

public class GameManager : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake. Any script that reads it before this object's Awake gets null.
    /// </summary>
    public static GameManager Instance;
    
    public Camera WorldCamera;
    public Camera UICamera;
    public Camera MatchCamera;

    public GameObject m_WorldMap;

    /// <summary>
    /// The UI root that is currently active. SetGameState sets it and GetGameState reads it.
    /// </summary>
    [HideInInspector]
    public UI_Base m_CrruntUI;

    public WorldData m_WorldData;

    /// <summary>
    /// When true, Process skips the opening loading-bar step and finishes by switching straight to
    /// the ThreeMatch state.
    /// </summary>
    public bool isPlayFromEditor;
    public int rewardTruckgrade;
    public int m_FoodTruckAlbumIndex;

    public bool carportmovechk;

    /// <summary>
    /// Cleared in Init. The two flags below are set true by coroutines 120 seconds after
    /// GameResultAddChk or ResumeAdsTimechk starts them.
    /// </summary>
    public int m_fulladdisplaycnt;
    public bool m_gameresult_add_displaychk;
    public bool m_add_displaychk;

    public bool playstatechk;
    public bool gameresultchk;
    public bool resumechk;
    public bool OnResumechk;
    /// <summary>
    /// Set by GetCurrentTime only when the current UTC hour falls in a hot-time window not yet
    /// claimed that day.
    /// </summary>
    public bool dailyrewardchk;
    public bool playquitchk;
    public bool newstageclear;
    public bool unclokgoldchk;
    public bool m_specialmissionchk;
    public bool m_specialmissionstart;
    public bool m_restatchk;
    public bool m_replaychk;
    public bool m_addfreedisplaychk;

    public bool m_Achivementloginchk;
    public bool m_LeadBoardloginchk;

    public bool m_coupongoldechk;
    public int m_coupongold;
    public int m_rewardtrucklevel;

    public bool m_trucktutorialstatus;

    public bool m_specialPopchk;
    public bool gamecontinuefree;
    public bool freemovechk;
    public bool m_ratechk;
    public bool m_ratepopchk;

    public bool m_startCarport;

    public int m_randomGrade;
    public bool m_randombestgrade;

    public bool m_adsRewardchk;

    /// <summary>
    /// SetGameState searches these roots. Null entries are skipped, the root whose m_GameState
    /// matches is activated, and every other root is deactivated.
    /// </summary>
    public List<UI_Base> m_UIRootInfo = new List<UI_Base>();
    public GameData m_GameData = new GameData();
    public bool m_isTouch = true;
    public bool m_playnextdir;

    /// <summary>
    /// The next threshold for each achievement type, from GPGS_AchievemenetNextValue. A value of -1
    /// means no further level exists in the table.
    /// </summary>
    public int AcvNextStage;
    public int AcvNextStar;
    public int AcvNextCombo;
    public int AcvNextScore;
    /// <summary>
    /// Scratch value for GPGS_AchivenmentCompare. A type with no case there keeps whatever value
    /// was left from the previous call.
    /// </summary>
    int acv_value;

    /// <summary>
    /// Unity runs every Awake in the scene before any Start, so Instance and the DOTween capacity
    /// (3000 tweeners, 1000 sequences) are set before other objects begin. vSyncCount must be 0 for
    /// targetFrameRate to take effect.
    /// </summary>
    void Awake()
    {
        Instance = this;
        DG.Tweening.DOTween.SetTweensCapacity(3000, 1000);
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
        Init();
    }

    void Init()
    {
        m_gameresult_add_displaychk = false;
        m_add_displaychk = false; 
        m_rewardtrucklevel = 16;
        playstatechk = false;
        gameresultchk = false;
        m_isTouch = true;
    }

    void Start()
    {
        // SetGameState(Main) turns the world map off, and the next line turns it back on, so the
        // map ends up active with the Main UI shown.
        SetGameState(GAMESTATE.Main);
        m_WorldMap.SetActive(true);
        StartCoroutine(Process());
    }

    /// <summary>
    /// Each yield return null gives one frame back so the loading bar can redraw, and TableLoadPlus
    /// before each yield advances the bar one step. The order matters. GameSetting reads m_GameData
    /// loaded just before it, and its achievement thresholds need Load_Achivement to have run
    /// earlier.
    /// </summary>
    System.Collections.IEnumerator Process() {
        // Outside editor play, the loading UI is opened first and gets one extra progress step.
        if (!isPlayFromEditor)
        {
            UI_Main.Instance.ProgressLoading();
            TableLoadPlus();
            yield return null;
        }
        Singleton<TableDataManager>.Instance.Load_GateWay();
        Singleton<TableDataManager>.Instance.Load_GoldBox();
        TableLoadPlus();
        yield return null;    
        Singleton<TableDataManager>.Instance.Load_Shop();
        Singleton<TableDataManager>.Instance.Load_DailyReward();
        Singleton<TableDataManager>.Instance.Load_MissionGold();
        Singleton<TableDataManager>.Instance.Load_BuyGold();
        Singleton<TableDataManager>.Instance.Load_Achivement();
        Singleton<TableDataManager>.Instance.Load_FreeCoinReward();
        Singleton<TableDataManager>.Instance.Load_PackageItem();
        TableLoadPlus();
        yield return null;   
        
        m_WorldData = DataManager.LoadWorld(0);
        // The stopwatch started here measures GameDataLoad alone.
        StopWatch.Start();
        GameDataLoad();
        StopWatch.Stop("GameManager ::::::::");
        GameSetting();
        TableLoadPlus();    
        yield return null; 
  
        // Reads the in-memory first-run flag. GameSetting only clears the saved key, so this still
        // sees true on the first run and sets the language from the device. Later runs restore the
        // saved language index, or 0 if none was saved.
        if (m_GameData.GamePlayFirst)
        {
            Singleton<TableDataManager>.Instance.LocalTextSetting(Native_Brige.GetLanguage());
        }
        else
        {
            Singleton<TableDataManager>.Instance.currentLanguage = (TableDataManager.Language)SecurityPlayerPrefs.GetInt("CurrenLanguage", 0);
        }
        Singleton<TableDataManager>.Instance.Load_LocalizingTable();

        TableLoadPlus();   
        yield return null; 
        // Runs on the main thread, so the frame can stall on the DNS lookup and on the socket's
        // 3-second receive timeout.
        GetCurrentTime();
        TableLoadPlus();     
        yield return null;   
        UI_Main.Instance.ProgressLoadingEnd();
        StopWatch.Stop("Game Loding ::::::::::::::::::::::");
        // In editor play the game goes straight into ThreeMatch once loading ends.
        if (isPlayFromEditor)
        {
            SetGameState(GAMESTATE.ThreeMatch);
            yield break;
        }
       
    }

    /// <summary>
    /// Asks an NTP server for the time over UDP and returns it as UTC. The host comes from the
    /// NTP_SERVER environment variable, or the built-in host when that is unset. Any failure (DNS,
    /// no IPv4 address, timeout or socket error) is caught and returns new DateTime(0). Callers
    /// detect that result with Ticks == 0.
    /// </summary>
    public static DateTime GetNetworkTime()
    {
        try
        {
            string ntpServer = Environment.GetEnvironmentVariable("NTP_SERVER") ?? "time3.google.com";

            // NTP message size - 16 bytes of the digest (RFC 2030)
            var ntpData = new byte[48];

            //Setting the Leap Indicator, Version Number and Mode values
            ntpData[0] = 0x1B; //LI = 0 (no warning), VN = 3 (IPv4 only), Mode = 3 (Client Mode)

            // Resolves the host name with a blocking DNS lookup. A failure throws and ends up in
            // the catch below.
            var addresses = System.Net.Dns.GetHostEntry(ntpServer).AddressList;

            //The UDP port number assigned to NTP is 123
            var ipEndPoint = new System.Net.IPEndPoint(Array.Find(addresses, a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork), 123);
            //NTP uses UDP

            using (var socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork,
                System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp))
            {
                // Connect on a UDP socket only fixes the default peer for Send and Receive. No
                // handshake takes place.
                socket.Connect(ipEndPoint);

                //Stops code hang if NTP is blocked
                socket.ReceiveTimeout = 3000; //millisecond

                socket.Send(ntpData);
                // Receive writes the server's 48-byte reply over the request buffer. That is why
                // the timestamp is read from ntpData afterwards.
                socket.Receive(ntpData);
                socket.Close();
            }

            //Offset to get to the "Transmit Timestamp" field (time at which the reply 
            //departed the server for the client, in 64-bit timestamp format."
            const byte serverReplyTime = 40;

            //Get the seconds part
            ulong intPart = BitConverter.ToUInt32(ntpData, serverReplyTime);

            //Get the seconds fraction
            ulong fractPart = BitConverter.ToUInt32(ntpData, serverReplyTime + 4);

            //Convert From big-endian to little-endian
            intPart = SwapEndianness(intPart);
            fractPart = SwapEndianness(fractPart);

            // The whole seconds since 1900 are scaled to milliseconds, and the 32-bit fraction is
            // scaled by 1000/2^32. For example, fractPart 0x80000000 is half a second and adds 500
            // ms. Both products fit in a ulong.
            var milliseconds = (intPart * 1000) + ((fractPart * 1000) / 0x100000000L);

            //**UTC** time
            var networkDateTime = (new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).AddMilliseconds((long)milliseconds);

            return networkDateTime;
        }
        catch (Exception)
        {
            Debug.Log("인터넷이 안돼서 시간못가져옴");
            return  new DateTime(0);
        }

    }

    /// <summary>
    /// Reverses the order of the four low bytes and drops any bits above 32. For example,
    /// 0x11223344 becomes 0x44332211.
    /// </summary>
    static uint SwapEndianness(ulong x)
    {
        return (uint)(((x & 0x000000ff) << 24) +
                       ((x & 0x0000ff00) << 8) +
                       ((x & 0x00ff0000) >> 8) +
                       ((x & 0xff000000) >> 24));
    }

    /// <summary>
    /// Both reward flags are cleared first. They can only be raised again when the device is online
    /// and the NTP query succeeds. Hours are UTC. The windows are 02-04, 10-12 and 19-21 (end hours
    /// inclusive), and each window grants dailyrewardchk once per day. Any window sets
    /// supersaletimechk, even one that was already claimed. For example, at 11:30 with HotTimeHour2
    /// false, the reward is granted and HotTimeHour2 is saved as true, so a later call in that
    /// window grants nothing.
    /// </summary>
    public void GetCurrentTime()
    {
        dailyrewardchk = false;
        m_adsRewardchk = false;
        if (Native_Brige.isOnline())
        {
            DateTime currenttime = GetNetworkTime();
            Debug.Log("현재 시간 : " + currenttime);
            // Ticks of 0 is GetNetworkTime's failure result. Both flags stay false and the
            // hot-time record is left untouched.
            if (currenttime.Ticks == 0)
            {
                return;
            }
            int currentDay = currenttime.Day;
            int currentHour = currenttime.Hour;

            // Only the day of the month is compared. When it differs from the stored day, all
            // three window claims are reset and saved before the hour checks run.
            if (m_GameData.HotTimeDay != currentDay)
            {
                SecurityPlayerPrefs.SetInt("HotTimeDay" , currentDay);
                SecurityPlayerPrefs.SetBool("HotTimeHour1",false);
                SecurityPlayerPrefs.SetBool("HotTimeHour2",false);
                SecurityPlayerPrefs.SetBool("HotTimeHour3",false);
                m_GameData.HotTimeDay = currentDay;
                m_GameData.HotTimeHour1 = m_GameData.HotTimeHour2 = m_GameData.HotTimeHour3 = false;
            }
            if (2 <= currentHour && currentHour < 5)
            {
                if (!m_GameData.HotTimeHour1)
                {
                    dailyrewardchk = true;
                    m_GameData.HotTimeHour1 = true;
                    SecurityPlayerPrefs.SetBool("HotTimeHour1", true);
                }
                Singleton<TimeManager>.Instance.supersaletimechk = true;
            }
            else if (10 <= currentHour && currentHour < 13)
            {
                if (!m_GameData.HotTimeHour2)
                {
                    dailyrewardchk = true;
                    m_GameData.HotTimeHour2 = true;
                    SecurityPlayerPrefs.SetBool( "HotTimeHour2", true);
                }
                Singleton<TimeManager>.Instance.supersaletimechk = true;
            }
            else if (19 <= currentHour && currentHour < 22)
            {
                if (!m_GameData.HotTimeHour3)
                {
                    dailyrewardchk = true;
                    m_GameData.HotTimeHour3 = true;
                    SecurityPlayerPrefs.SetBool("HotTimeHour3", true);
                }
                Singleton<TimeManager>.Instance.supersaletimechk = true;
            }
        }
    }

    
    public void GameResultAddChk(){
        StartCoroutine(AddTimechk());
    }

    /// <summary>
    /// WaitForSeconds counts scaled game time, so a Time.timeScale of 0 holds the flag back.
    /// </summary>
    System.Collections.IEnumerator AddTimechk() {
        yield return new WaitForSeconds(120);
        m_gameresult_add_displaychk = true;
    }

    /// <summary>
    /// Clears the flag and re-arms it after 120 seconds. Coroutines from earlier calls keep
    /// running, so one of them can set the flag before this call's 120 seconds are up.
    /// </summary>
    public void ResumeAdsTimechk() {
           Debug.Log("ResumeAdsTimechk::::::::"+m_add_displaychk);
        m_add_displaychk = false;
        StartCoroutine(Add_Display_Time());
    }

    System.Collections.IEnumerator Add_Display_Time() {
        yield return new WaitForSeconds(120);
        m_add_displaychk = true;
    }

    /// <summary>
    /// Advances the loading bar one step. Process calls it once per load stage.
    /// </summary>
    public void TableLoadPlus()
    {
        UI_Main.Instance.ProgressState();
    }

    public void GameDataLoad()
    {
        m_GameData.LoadData_PlayerPrefs(false);
    }

    /// <summary>
    /// Must run after GameDataLoad and after the achievement table has loaded, because the
    /// thresholds are looked up from that table using the saved indices.
    /// </summary>
    public void GameSetting() {
        //테이블과 비교해서 다음 목표치를 구함
        AcvNextStage = GPGS_AchievemenetNextValue(AchievementType.Stage, m_GameData.AcvStageIndex);
        AcvNextStar = GPGS_AchievemenetNextValue(AchievementType.Star, m_GameData.AcvStarIndex);
        AcvNextCombo = GPGS_AchievemenetNextValue(AchievementType.Combo, m_GameData.AcvComboIndex);
        AcvNextScore = GPGS_AchievemenetNextValue(AchievementType.Score, m_GameData.AcvScoreIndex);
        m_playnextdir = false;
        //아이템셋팅
        if (m_GameData.GamePlayFirst)
        {
            m_GameData.MyItemCnt.Clear();
            // On first run, each of the three item slots is saved and listed with a count of 2,
            // replacing whatever MyItemCnt held.
            for (int i = 0; i < 3; i++)
            {
                SecurityPlayerPrefs.SetInt("MyItem" + i, 2);
                m_GameData.MyItemCnt.Add(2);
            }
        }
        //팝셋팅
        m_specialPopchk = SecurityPlayerPrefs.GetBool("SpecialPopchk",false);
        //최초1회
        if (m_GameData.GamePlayFirst)
        {
            GPGS_Manager.Instance.LoginGPGS();
            // Clears only the saved flag under the key GamePalyFirst. m_GameData.GamePlayFirst
            // keeps its value for the rest of this session.
            SecurityPlayerPrefs.SetBool("GamePalyFirst", false);
            Singleton<TimeManager>.Instance.AddFreeSetting();
            Singleton<TimeManager>.Instance.MissionDaySetting();
            Singleton<TimeManager>.Instance.SuperSaleDaySetting();
        }
        else
        {
            if (m_GameData.LoginChk)
            {
                GPGS_Manager.Instance.LoginGPGS();
            }
        }
        // When AdsFreeChk is false, both 120-second ad timers start and the banner is set up.
        if (!m_GameData.AdsFreeChk)
        {
            GameResultAddChk();
            ResumeAdsTimechk();
            AdMob_Manager.Instance.Init_Banner();
        }

        if (Singleton<TimeManager>.Instance.AddFreeCheck())
        {
            m_addfreedisplaychk = true;
        }
        // When MissionDayChk reports true, sale timer 1 starts, the mission day is set again, and
        // the mission level is reset to 0 both in prefs and in memory.
        if (Singleton<TimeManager>.Instance.MissionDayChk()) {
            Singleton<TimeManager>.Instance.SetSaleTimer(1);
            Singleton<TimeManager>.Instance.MissionDaySetting();
            SecurityPlayerPrefs.SetInt("nowmissionlevel", 0);
            m_GameData.NowMissionLevel = 0;
        }
        // When BeforeSuperSale is false, the sale always starts. Otherwise Random.Range(0, 100) <
        // 50 starts it for values 0-49, a 50% chance. The outcome is saved as beforesupersale 1 or
        // 0 in prefs only, and m_GameData.BeforeSuperSale is not changed here.
        if (Singleton<TimeManager>.Instance.SuperSaleDayChk()) {
            if (!m_GameData.BeforeSuperSale)
            {
                Singleton<TimeManager>.Instance.SetSaleTimer(0);
                SecurityPlayerPrefs.SetInt("beforesupersale", 1);
            }
            else if (m_GameData.BeforeSuperSale)
            {
                int rand = UnityEngine.Random.Range(0, 100);
                if (rand < 50)
                {
                    Singleton<TimeManager>.Instance.SetSaleTimer(0);
                    SecurityPlayerPrefs.SetInt("beforesupersale", 1);
                }
                else
                {
                    SecurityPlayerPrefs.SetInt("beforesupersale", 0);
                }
            }
            Singleton<TimeManager>.Instance.SuperSaleDaySetting();
        }
    }

    /// <summary>
    /// Throws NullReferenceException until SetGameState has set a current UI.
    /// </summary>
    public GAMESTATE GetGameState() {
        return m_CrruntUI.m_GameState;
    }

    /// <summary>
    /// The camera and world-map changes run first, even when the state is already current and the
    /// method returns early. States without a case change neither. When several roots match, the
    /// last one in the list becomes current. When none matches, m_CrruntUI stays as the previous
    /// UI, which was just ended, and StartUI runs on it again. With no previous UI it throws.
    /// </summary>
    public void SetGameState(GAMESTATE gamestate)
    {
        switch (gamestate)
        {
            case GAMESTATE.Main:

                WorldCamera.enabled = true;
                m_WorldMap.SetActive(false);
              
                break;
            case GAMESTATE.WorldMap:

                WorldCamera.enabled = true;
                m_WorldMap.SetActive(true);
                break;

            case GAMESTATE.ThreeMatch:

                WorldCamera.enabled = false;
                m_WorldMap.SetActive(false);
                break;
           
            case GAMESTATE.CarPort:
                WorldCamera.enabled = false;
                m_WorldMap.SetActive(false);
                break;
            default:
                break;
        }

        if (m_CrruntUI != null)
        {
            if (m_CrruntUI.m_GameState != gamestate) {
                m_CrruntUI.EndUI();

            } else {
                return;
            }
        }

        for (int i = 0, imax = m_UIRootInfo.Count; i < imax; i++)
        {
                
            if (m_UIRootInfo[i] == null) { continue; }

            
            if (m_UIRootInfo[i].m_GameState == gamestate)
            {
                m_UIRootInfo[i].gameObject.SetActive(true);
                m_CrruntUI = m_UIRootInfo[i];
            } else
            {
                m_UIRootInfo[i].gameObject.SetActive(false);
            }
        }

        // StartUI runs after EndUI on the previous UI and after the root activation loop, so the
        // new root is active when it starts.
        m_CrruntUI.StartUI(); 
    }

    public void GameStart(int stage) {
        StartCoroutine(Co_GameStart(stage));
    }

    /// <summary>
    /// Waits one frame, so MatchManager.StartGame runs after the caller's frame has finished.
    /// </summary>
    System.Collections.IEnumerator Co_GameStart(int stage) {
        yield return null; // 전환 연출또는 UI 컨트롤 들어갈수있음.
        MatchManager.Instance.StartGame(stage);
    }

    /// <summary>
    /// Does nothing unless logged in. Type 0 stores the value as the best score with no comparison
    /// against the old one, saves it, and reports it. Type 1 does nothing. Types 2 and 3 only
    /// report. Any other type is ignored.
    /// </summary>
    public void GPGS_LeaderBoardUpdate(int type , int value) {
        if (!m_GameData.LoginChk)
        {
            return;
        }
        //Best
        switch (type)
        {
            case 0:
                GameManager.Instance.m_GameData.MyBestScore = value;
                SecurityPlayerPrefs.SetInt("GPGSmybestscore", GameManager.Instance.m_GameData.MyBestScore);
                GPGS_Manager.Instance.ReportScore("LEADERBOARD_ID_BEST_PLACEHOLDER", value);
                break;
                //Stage
            case 1:
                break;
                //Star
            case 2:
                GPGS_Manager.Instance.ReportScore("LEADERBOARD_ID_STAR_PLACEHOLDER", value);
                break;
                //Combo
            case 3:
                GPGS_Manager.Instance.ReportScore("LEADERBOARD_ID_COMBO_PLACEHOLDER", value);
                break;
        }
            
    }

    /// <summary>
    /// Expects all rows of one type to sit next to each other in m_achivement. It finds the first
    /// row of that type and then steps index rows further. It returns -1 when that row is past the
    /// end, belongs to another type, or no row has the type. For example, with Star rows at 4-7,
    /// index 2 returns row 6's value, and index 4 reaches row 8, which gives -1.
    /// </summary>
    public int GPGS_AchievemenetNextValue(AchievementType type , int index) {
        for (int i = 0; i < Singleton<TableDataManager>.Instance.m_achivement.Count; i++) {
            if (type == Singleton<TableDataManager>.Instance.m_achivement[i].type) {
                if (i + index >= Singleton<TableDataManager>.Instance.m_achivement.Count) {
                    return -1;
                }
                if (Singleton<TableDataManager>.Instance.m_achivement[i + index].type != type) {
                    return -1;
                }
                return Singleton<TableDataManager>.Instance.m_achivement[i + index].value;
            }
        }
        return -1;
    }

    /// <summary>
    /// Reports only when logged in, a threshold remains, and current_value reaches it. Each call
    /// advances at most one level, so a value past two thresholds needs another call to reach the
    /// second.
    /// </summary>
    public void GPGS_AchivenmentCompare(AchievementType type , int current_value)
    {
        if (!m_GameData.LoginChk)
        {
            return;
        }
        switch (type)
        {
            case AchievementType.Stage:
                acv_value = AcvNextStage;
                break;
            case AchievementType.Star:
                acv_value = AcvNextStar;
                break;
            case AchievementType.Combo:
                acv_value = AcvNextCombo;
                break;
            case AchievementType.Score:
                acv_value = AcvNextScore;
                break;
        }
        if (acv_value == -1) {
            return;
        }
        if (current_value >= acv_value)
        {
            GPGS_AchivementUpdate(type);
        }
    }
    /// <summary>
    /// Maps the current index for the type to an achievement id, then advances and saves the index,
    /// recomputes the next threshold, and reports 100% progress. For an index with no case, achid
    /// stays empty, but the index still advances and ReportProgress is still called.
    /// </summary>
    public void GPGS_AchivementUpdate(AchievementType type)
    {
        string achid=string.Empty;
        switch(type)
        {
            case AchievementType.Stage:                
                switch(m_GameData.AcvStageIndex)
                {
                    case 0:achid = "ACHIEVEMENT_ID_STAGE_01_PLACEHOLDER";
                        break;
                    case 1: achid = "ACHIEVEMENT_ID_STAGE_02_PLACEHOLDER";
                        break;
                    case 2:
                        achid = "ACHIEVEMENT_ID_STAGE_03_PLACEHOLDER";
                        break;
                    case 3:
                        achid = "ACHIEVEMENT_ID_STAGE_04_PLACEHOLDER";
                        break;
                    case 4:
                        achid = "ACHIEVEMENT_ID_STAGE_05_PLACEHOLDER";
                        break;
                    case 5:
                        achid = "ACHIEVEMENT_ID_STAGE_06_PLACEHOLDER";
                        break;
                    case 6:
                        achid = "ACHIEVEMENT_ID_STAGE_07_PLACEHOLDER";
                        break;
                    case 7:
                        achid = "ACHIEVEMENT_ID_STAGE_08_PLACEHOLDER";
                        break;
                    case 8:
                        achid = "ACHIEVEMENT_ID_STAGE_09_PLACEHOLDER";
                        break;
                    case 9:
                        achid = "ACHIEVEMENT_ID_STAGE_10_PLACEHOLDER";
                        break;
                    case 10:
                        achid = "ACHIEVEMENT_ID_STAGE_11_PLACEHOLDER";
                        break;
                }
                // The index is incremented before the lookup, so AcvNextStage becomes the
                // threshold of the following level, or -1 once the table runs out.
                m_GameData.AcvStageIndex++;
                AcvNextStage = GPGS_AchievemenetNextValue(AchievementType.Stage, m_GameData.AcvStageIndex);
                SecurityPlayerPrefs.SetInt("AcvStageIndex",m_GameData.AcvStageIndex);
                break;
            case AchievementType.Star:
                switch (m_GameData.AcvStarIndex)
                {
                    case 0: achid = "ACHIEVEMENT_ID_STAR_01_PLACEHOLDER";
                        break;
                    case 1: achid = "ACHIEVEMENT_ID_STAR_02_PLACEHOLDER";
                        break;
                    case 2: achid = "ACHIEVEMENT_ID_STAR_03_PLACEHOLDER";
                        break;
                    case 3: achid = "ACHIEVEMENT_ID_STAR_04_PLACEHOLDER";
                        break;
                    case 4: achid = "ACHIEVEMENT_ID_STAR_05_PLACEHOLDER";
                        break;
                    case 5: achid = "ACHIEVEMENT_ID_STAR_06_PLACEHOLDER";
                        break;
                    case 6: achid = "ACHIEVEMENT_ID_STAR_07_PLACEHOLDER";
                        break;
                    case 7: achid = "ACHIEVEMENT_ID_STAR_08_PLACEHOLDER";
                        break;
                    case 8: achid = "ACHIEVEMENT_ID_STAR_09_PLACEHOLDER";
                        break;
                    case 9: achid = "ACHIEVEMENT_ID_STAR_10_PLACEHOLDER";
                        break;
                }
                m_GameData.AcvStarIndex++;
                AcvNextStar = GPGS_AchievemenetNextValue(AchievementType.Star, m_GameData.AcvStarIndex);
                SecurityPlayerPrefs.SetInt("AcvStarIndex", m_GameData.AcvStarIndex);
                break;
            case AchievementType.Combo:
                switch (m_GameData.AcvComboIndex)
                {
                    case 0: achid = "ACHIEVEMENT_ID_COMBO_01_PLACEHOLDER";
                        break;
                    case 1: achid = "ACHIEVEMENT_ID_COMBO_02_PLACEHOLDER";
                        break;
                    case 2: achid = "ACHIEVEMENT_ID_COMBO_03_PLACEHOLDER";
                        break;
                    case 3: achid = "ACHIEVEMENT_ID_COMBO_04_PLACEHOLDER";
                        break;
                    case 4: achid = "ACHIEVEMENT_ID_COMBO_05_PLACEHOLDER";
                        break;
                }
                m_GameData.AcvComboIndex++;
                AcvNextCombo = GPGS_AchievemenetNextValue(AchievementType.Combo, m_GameData.AcvComboIndex);
                SecurityPlayerPrefs.SetInt("AcvComboIndex", m_GameData.AcvComboIndex);
                break;
            case AchievementType.Score:
                switch (m_GameData.AcvScoreIndex)
                {
                    case 0: achid = "ACHIEVEMENT_ID_SCORE_01_PLACEHOLDER";
                        break;
                    case 1: achid = "ACHIEVEMENT_ID_SCORE_02_PLACEHOLDER";
                        break;
                    case 2: achid = "ACHIEVEMENT_ID_SCORE_03_PLACEHOLDER";
                        break;
                    case 3: achid = "ACHIEVEMENT_ID_SCORE_04_PLACEHOLDER";
                        break;
                    case 4: achid = "ACHIEVEMENT_ID_SCORE_05_PLACEHOLDER";
                        break;
                    case 5: achid = "ACHIEVEMENT_ID_SCORE_06_PLACEHOLDER";
                        break;
                    case 6: achid = "ACHIEVEMENT_ID_SCORE_07_PLACEHOLDER";
                        break;
                    case 7: achid = "ACHIEVEMENT_ID_SCORE_08_PLACEHOLDER";
                        break;
                }
                m_GameData.AcvScoreIndex++;
                AcvNextScore = GPGS_AchievemenetNextValue(AchievementType.Score, m_GameData.AcvScoreIndex);
                SecurityPlayerPrefs.SetInt("AcvScoreIndex", m_GameData.AcvScoreIndex);
                break;
        }
        GPGS_Manager.Instance.ReportProgress(achid, 100.0f);
        
    }

}
