using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class PopupTests
{
    static T Open<T>(int index) where T : Component
    {
        Popup_Manager.INSTANCE.popup_index = index;
        Popup_Manager.INSTANCE.Popup_Push();
        Engine.RunUntilIdle(10f);
        return Popup_Manager.INSTANCE.popup_list[index].GetComponent<T>();
    }

    static void Back()
    {
        Engine.PressKey(KeyCode.Escape);
        Engine.RunUntilIdle(10f);
    }

    static string Top()
    {
        GameObject top = Popup_Manager.INSTANCE.TopPopup();
        return top != null ? top.name : null;
    }

    [Fact]
    public void OptionShowsTextsTogglesSavesAndOpensItsPopups()
    {
        Fresh.Start();
        Fresh.Boot();
        OptionPop option = Open<OptionPop>(Scene.OptionPopup);

        Assert.Equal("Options", option.title.text);
        Assert.Equal("User ID : " + Native_Brige.GetUUID(), option.userID.text);
        Assert.Equal("Save", option.SaveLocalization.GetComponent<UILabel>().text);
        Assert.Equal("Login", option.FaceBookLabel.text);
        Assert.True(option.chkeckon.gameObject.activeSelf);
        Assert.False(option.effect_off.gameObject.activeSelf);

        option.EffectSoundSetting();
        option.BGSoundSetting();
        option.NotificationSetting();
        Assert.True(option.effect_off.gameObject.activeSelf && option.bgsound_off.gameObject.activeSelf);
        Assert.False(option.chkeckon.gameObject.activeSelf);
        Assert.False(SecurityPlayerPrefs.GetBool("isEffect", true) || SecurityPlayerPrefs.GetBool("isBGM", true));
        Assert.Equal(0, SecurityPlayerPrefs.GetInt("notification", 1));
        Assert.False(SoundManager.Instance.m_BGM.isPlaying);

        option.OnClickFacebookLogin();
        Assert.Equal("Login", option.FaceBookLabel.text);
        option.lb_InputField.text = "GOLD100";
        option.CpApply();
        Assert.Equal("GOLD100", NetWorkManager.instance.SentCoupons[NetWorkManager.instance.SentCoupons.Count - 1]);

        option.Save();
        Engine.RunUntilIdle(10f);
        NoticePop notice = Popup_Manager.INSTANCE.popup_list[Scene.NoticePopup].GetComponent<NoticePop>();
        Assert.Equal("NoticePop", Top());
        Assert.Equal("Notice", notice.title_txt.text);
        Assert.Equal("Save your game to the cloud?", notice.notice_txt.text);
        notice.ButtonClick();
        Engine.RunUntilIdle(10f);
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "cloud_jw_sd.json")));
        Assert.Equal("OptionPop", Top());

        option.displayhowtoplay();
        option.LanguageClick();
        Engine.RunUntilIdle(10f);
        Assert.Equal("LanguagePop", Top());
        Back();
        Back();
        Assert.Equal("OptionPop", Top());
        option.TermsofService();
        Engine.RunUntilIdle(10f);
        Assert.Equal("Terms of Service", Popup_Manager.INSTANCE.TopPopup().transform.GetComponentInChildren<UILabel>().text);
        Back();
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture; // no country: not under GDPR
        option.PrivacyPolicy();
        Engine.RunUntilIdle(10f);
        Assert.Equal("PrivacyPop", Top());
        Back();
        Back();
        Assert.Null(Top());
        Assert.False(option.gameObject.activeSelf);
    }

    [Fact]
    public void PauseTogglesSoundReplaysAndResumes()
    {
        Fresh.Start();
        GameManager gm = Fresh.Boot();
        gm.SetGameState(GAMESTATE.ThreeMatch);
        gm.GameStart(1);
        Engine.RunUntilIdle(10f);
        Scene.Command("send PauseButton OnClick");
        PausePop pause = Popup_Manager.INSTANCE.popup_list[Scene.PausePopup].GetComponent<PausePop>();
        Assert.Equal("PausePop", Top());
        Assert.Equal(new[] { "Pause", "Resume", "Game Info", "Quit" }, new[] { pause.title.text, pause.resume.text, pause.gameinfo.text, pause.quit.text });
        Assert.False(pause.effect_off.gameObject.activeSelf || pause.bgsound_off.gameObject.activeSelf);

        pause.BGSoundSetting();
        pause.EffectSoundSetting();
        Assert.True(pause.effect_off.gameObject.activeSelf && pause.bgsound_off.gameObject.activeSelf);
        Assert.False(SecurityPlayerPrefs.GetBool("isEffect", true) || SecurityPlayerPrefs.GetBool("isBGM", true) || SoundManager.Instance.m_BGM.isPlaying);
        pause.BGSoundSetting();
        Assert.StartsWith("play_bgm", SoundManager.Instance.m_BGM.clip.name);

        MatchManager.Instance.m_CSD.limit_Move = 5;
        int fails = gm.m_GameData.SSD_GetData(1).TotalFailCnt;
        pause.moveToGameinfo();
        Engine.RunUntilIdle(10f);
        Assert.Null(Top());
        Assert.Equal(fails + 1, gm.m_GameData.SSD_GetData(1).TotalFailCnt);
        Assert.Equal(20, MatchManager.Instance.m_CSD.limit_Move);
        Assert.False(gm.m_replaychk);

        Scene.Command("send PauseButton OnClick");
        Back();
        Assert.Null(Top());
        Assert.True(gm.resumechk);
        Assert.Equal(MatchState.Playing, MatchManager.Instance.m_MatchState);
    }

    [Fact]
    public void MyBestTruckShowsItsBonusLinesAndOkCloses()
    {
        Fresh.Start();
        Fresh.Boot();
        DataManager.SaveToPlayerPrefs("myfoodtruckdata", new myfoodtruckdata { m_MyFoodTruckGrade = 2 });
        MyBestTruckPop truck = Open<MyBestTruckPop>(Scene.MyBestTruckPopup);

        Assert.Equal("My Best Truck", truck.titletxt.text);
        Assert.True(truck.infolist[3].activeSelf);
        Assert.Equal(new[] { "Moves +2", "Score +10", "Gold +10", "Bonus +2" },
            truck.infolist[3].GetComponent<truckinfotxt>().infotxt.ConvertAll(l => l.text).ToArray());
        Back();
        Assert.False(truck.gameObject.activeSelf);
    }

    [Fact]
    public void NoticeButtonRunsItsActionAndGoldBoxOpeningLeadsToItsPopup()
    {
        Fresh.Start();
        Fresh.Boot();
        bool done = false;
        Popup_Manager.INSTANCE.popup_list[Scene.NoticePopup].GetComponent<NoticePop>().notice_setting("Hello", () => done = true);
        NoticePop notice = Open<NoticePop>(Scene.NoticePopup);
        Assert.Equal("Hello", notice.notice_txt.text);
        Back();
        Assert.False(done || notice.gameObject.activeSelf);

        GameObject box = Popup_Manager.INSTANCE.GetComponentInChildren<OpenGoldBox>(true).gameObject;
        box.SetActive(true);
        Engine.Step();
        Engine.Step();
        Assert.False(GameManager.Instance.m_isTouch);
        Assert.Equal("buy", SoundManager.Instance.m_Effect.clip.name);
        Engine.RunUntilIdle(10f);
        Assert.Equal("GoldBoxPop", Top());
        Assert.False(box.activeSelf);
        Assert.True(GameManager.Instance.m_isTouch);
    }

    [Fact]
    public void AdsAreDueAfterTheirTimersUnlessAdFree()
    {
        Fresh.Start();
        Fresh.Boot();
        Assert.False(Popup_Manager.INSTANCE.addisplaychk());
        Engine.Run(121f);
        Assert.True(Popup_Manager.INSTANCE.addisplaychk());
        int asked = AdMob_Manager.Instance.InterstitialAsked;
        Popup_Manager.INSTANCE.adddisplaysetting();
        Popup_Manager.INSTANCE.ResumeAdsChk();
        Assert.Equal(asked + 2, AdMob_Manager.Instance.InterstitialAsked);
        Assert.False(Popup_Manager.INSTANCE.addisplaychk());
        Popup_Manager.INSTANCE.ResumeAdsChk();
        Assert.Equal(asked + 2, AdMob_Manager.Instance.InterstitialAsked);

        Engine.Run(121f);
        GameManager.Instance.m_GameData.AdsFreeChk = true;
        Popup_Manager.INSTANCE.ResumeAdsChk();
        Assert.False(Popup_Manager.INSTANCE.addisplaychk());
        Assert.Equal(asked + 2, AdMob_Manager.Instance.InterstitialAsked);
    }
}
