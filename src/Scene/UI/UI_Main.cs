/*
 * Drives the title screen. Awake scales the layout for wider screens, and the loading bar advances
 * in six steps until ProgressLoadingEnd hides it, starts the intro music and animation, and logs
 * the load time once. PlayClick prepares the stage data and either starts a stage or opens the
 * world map.
 */
using UnityEngine;

public class UI_Main : UI_Base
{

    public static UI_Main Instance;

    public UISprite Title_BG;
    public GameObject Rabbit;
    public GameObject Particle_Bat;
    public GameObject Particle_Light;
    public UIAnchor Top_Anchor;
    public UISprite titleTxt; //타이틀 문구와 관련된 스프라이트
    public UIAnchor Bottom_Anchor;

    public UISprite Progress_bar;
    public UISprite Progress_barbg;
    public UILabel Porcess_txt;

    public UISprite titelbtn;

    int m_Process;
    int m_MaxProcess = 6;

    void Awake()
    {
        Instance = this;
        int Languagechk = SecurityPlayerPrefs.GetInt("CurrenLanguage", -1);
        string locale_type = Native_Brige.GetLanguage();

        // The ratio is height over width. For example, 768×1024 gives about 1.33, below 1.5, so
        // the title moves down and both anchors shrink to 0.8; 1080×1920 gives about 1.78 and
        // keeps the default layout.
        float ratio = (float)Screen.height / (float)Screen.width;
        Debug.Log("화면 비율 : " + ratio);

        if(ratio < 1.5)
        {
            Title_BG.transform.localPosition = new Vector3(0,-45,0);
            Top_Anchor.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
            Top_Anchor.relativeOffset = new Vector2(0,0.01f);
            Bottom_Anchor.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            Bottom_Anchor.relativeOffset = new Vector2(0, 0.1f);
        }
    }

    /// <summary>
    /// Returns true when the device's country code exactly matches one of the listed two- or
    /// three-letter codes, and false for any other value.
    /// </summary>
    public bool CheckGDPR()
    {
        Debug.Log(" On Check GDPR");
        string strCountry = Native_Brige.GetCountry_ISO_3166_1(); // alpha 3

        Debug.Log(" Native Contry : " + strCountry);

        switch (strCountry)
        {
            case "GRC"://alpha 3
            case "GR":// alpha 2
            case "NLD"://alpha 3
            case "NL":// alpha 2
            case "DNK"://alpha 3
            case "DK":// alpha 2
            case "DEU"://alpha 3
            case "DE":// alpha 2
            case "LVA"://alpha 3
            case "LV":// alpha 2
            case "ROU"://alpha 3
            case "RO":// alpha 2
            case "LUX"://alpha 3
            case "LU":// alpha 2
            case "LTU"://alpha 3
            case "LT":// alpha 2
            case "MLT"://alpha 3
            case "MT":// alpha 2 
            case "BEL"://alpha 3
            case "BE":// alpha 2
            case "BGR"://alpha 3
            case "BG":// alpha 2    
            case "SWE"://alpha 3
            case "SE":// alpha 2
            case "ESP"://alpha 3
            case "ES":// alpha 2
            case "SVK"://alpha 3
            case "SK":// alpha 2
            case "SVN"://alpha 3
            case "SI":// alpha 2
            case "IRL"://alpha 3
            case "IE":// alpha 2
            case "EST"://alpha 3
            case "EE":// alpha 2    
            case "GBR":// alpha 3
            case "GB":// alpha 2
            case "AUT"://alpha 3
            case "AT":// alpha 2
            case "ITA"://alpha 3
            case "IT":// alpha 2
            case "CZE"://alpha 3
            case "CZ":// alpha 2
            case "HRV"://alpha 3
            case "HR":// alpha 2
            case "CYP"://alpha 3
            case "CY":// alpha 2
            case "PRT"://alpha 3
            case "PT":// alpha 2    
            case "POL"://alpha 3
            case "PL":// alpha 2
            case "FRA"://alpha 3
            case "FR":// alpha 2
            case "FIN"://alpha 3
            case "FI":// alpha 2
            case "HUN"://alpha 3
            case "HU":// alpha 2  
            case "NOR"://alpha 3
            case "NO":// alpha 2
            case "ISL"://alpha 3
            case "IS":// alpha 2
            case "LIE"://alpha 3
            case "LI":// alpha 2
                return true;

            default:
                return false;
        }
    }

    public void ProgressLoading()
    {
        Progress_bar.fillAmount = 0;
        Progress_bar.gameObject.SetActive(true);
        Progress_barbg.gameObject.SetActive(true);
        // The percentage label stays hidden until ProgressState reaches the last step.
        Porcess_txt.gameObject.SetActive(false);//퍼센트 숨김.
    }
    public void ProgresstxtDisplay()
    {
        Porcess_txt.gameObject.SetActive(true);
    }

    public void ProgressLoadingEnd()
    {
        Porcess_txt.gameObject.SetActive(false);
        Progress_bar.gameObject.SetActive(false);
        Progress_barbg.gameObject.SetActive(false);
        SoundManager.Instance.PlayBGM("intro_bgm");
        titelbtn.gameObject.SetActive(true);

        Rabbit.GetComponent<Animation>().Play();
        Particle_Light.SetActive(true);

        if (Timechk.instance != null)
        {
            if(Timechk.instance.isLoadingChek)
            {
                // Load time is logged only if no pause happened since startup, measured from the
                // Timechk start and truncated to whole seconds. For example, 12.7 seconds logs 12.
                GoogleAnalytics_Manager.Instance.LogEvent_LoadingTime((long)(Time.realtimeSinceStartup - Timechk.instance.LogoTime));
            }

            // Destroying Timechk after the check means later calls skip the logging entirely.
            Timechk.instance.Destroy();
        }
    }

    /// <summary>
    /// Each call advances one of six loading steps. For example, three calls fill the bar to 0.5,
    /// and the sixth call shows the percentage label.
    /// </summary>
    public void ProgressState()
    {
        m_Process++;
        Progress_bar.fillAmount = (float)m_Process / (float)m_MaxProcess;

        if (m_Process >= m_MaxProcess)
        {
            ProgresstxtDisplay();
           
        }
    }

    public override void StartUI()
    {
        GoogleAnalytics_Manager.Instance.LogScreen("Main Screen");
    }

    public override void EndUI()
    {

    }

    /// <summary>
    /// Copies the current part and stage into the now-playing fields before branching. The first
    /// play opens stage TotalnowStage + 1 directly, for example stage 1 when TotalnowStage is 0,
    /// while later plays go to the world map.
    /// </summary>
    public void PlayClick()
    {
        GoogleAnalytics_Manager.Instance.LogEvent_NewUser( 0, 1);



        SoundManager.Instance.PlayEffect("play_click");

        StageItemManager.Instance.Init();

        //아이템 연출 초기화






        AnimationManager.Instance.OnPlay();
        StageItemManager.Instance.nowPart = StageItemManager.Instance.CurrentPart;
        StageItemManager.Instance.nowplaystage = StageItemManager.Instance.TotalnowStage;
        GameManager.Instance.m_startCarport = true;

        //----------------------------------------------------------------------

        if (GameManager.Instance.m_GameData.GamePlayFirst)
        {
            GameManager.Instance.SetGameState(GAMESTATE.ThreeMatch);
            GameManager.Instance.GameStart(StageItemManager.Instance.TotalnowStage + 1);
            StageItemManager.Instance.nextplaychk = true;
        }
        else
        {
            GameManager.Instance.SetGameState(GAMESTATE.WorldMap);
        }
    }

    /// <summary>
    /// Picks the game state from the clicked object's name, and any other name does nothing.
    /// </summary>
    public void ButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "Button 1":
                GameManager.Instance.SetGameState(GAMESTATE.WorldMap);
                break;

            case "Button 2":
                GameManager.Instance.SetGameState(GAMESTATE.ThreeMatch);
                break;

            case "Button 3":
                GameManager.Instance.SetGameState(GAMESTATE.CarPort);
                break;

        }
    }

}
