/*
 * Opens the game's popups through Popup_Manager and checks their texts, toggles, saved settings
 * and where each way of closing leads. Open pushes a popup by index and returns a component from
 * it, Back presses Escape and waits, and Top names the top popup or gives null when none is open.
 * Map reaches the world map as a returning player, and the pause, mission, transition and notice
 * tests start from it. Engine.Run advances time to make ad timers due, and
 * AdMob_Manager.Instance.InterstitialAsked counts the ad requests.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class PopupTests
{
    static T Open<T>(int index) where T : Component
    {
        // popup_index is set first because Popup_Push takes it from there; the idle run lets the
        // popup finish opening before the component is returned.
        Popup_Manager.INSTANCE.popup_index = index;
        Popup_Manager.INSTANCE.Popup_Push();
        Engine.RunUntilIdle(10f);
        return Popup_Manager.INSTANCE.popup_list[index].GetComponent<T>();
    }

    // A returning player presses play on the title: the world map at stage 1.
    static GameManager Map()
    {
        // Saving the first-play flag as false before the boot is what makes this a returning
        // player.
        SecurityPlayerPrefs.SetBool("GamePalyFirst", false);
        GameManager gm = Fresh.Boot();
        Scene.Command("send UI_Main PlayClick");
        return gm;
    }

    static void Back()
    {
        Engine.PressKey(KeyCode.Escape);
        Engine.RunUntilIdle(10f);
    }

    static string Top()
    {
        GameObject top = Popup_Manager.INSTANCE.TopPopup();
        // Null when nothing is open; the tests use it to prove that every popup has closed.
        return top != null ? top.name : null;
    }

    [Fact]
    public void OptionShowsTextsTogglesSavesAndOpensItsPopups()
    {
        Fresh.Start();
        Fresh.Boot();
        OptionPop option = Open<OptionPop>(Scene.OptionPopup);

        Assert.Equal("Options", option.title.text);
        // The ID text is built from the UUID the native bridge reports.
        Assert.Equal("User ID : " + Native_Brige.GetUUID(), option.userID.text);
        Assert.Equal("Save", option.SaveLocalization.GetComponent<UILabel>().text);
        Assert.Equal("Login", option.FaceBookLabel.text);
        Assert.True(option.chkeckon.gameObject.activeSelf);
        Assert.False(option.effect_off.gameObject.activeSelf);

        // Each setting is toggled once from on: the off marks for effects and music show, the
        // notification mark hides, all three are saved, and the music stops.
        option.EffectSoundSetting();
        option.BGSoundSetting();
        option.NotificationSetting();
        Assert.True(option.effect_off.gameObject.activeSelf && option.bgsound_off.gameObject.activeSelf);
        Assert.False(option.chkeckon.gameObject.activeSelf);
        Assert.False(SecurityPlayerPrefs.GetBool("isEffect", true) || SecurityPlayerPrefs.GetBool("isBGM", true));
        Assert.Equal(0, SecurityPlayerPrefs.GetInt("notification", 1));
        Assert.False(SoundManager.Instance.m_BGM.isPlaying);

        // The login call leaves the label unchanged. The coupon is checked as the last one sent,
        // so earlier entries in SentCoupons do not matter.
        option.OnClickFacebookLogin();
        Assert.Equal("Login", option.FaceBookLabel.text);
        option.lb_InputField.text = "GOLD100";
        option.CpApply();
        Assert.Equal("GOLD100", NetWorkManager.instance.SentCoupons[NetWorkManager.instance.SentCoupons.Count - 1]);

        // Save asks through the notice popup; confirming writes cloud_jw_sd.json under
        // persistentDataPath and leaves the options on top again.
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

        // How-to-play and language open two popups, so two Backs are needed to return to the
        // options.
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
        // Closing the privacy popup and then the options leaves nothing open and the options
        // object inactive.
        Back();
        Assert.Null(Top());
        Assert.False(option.gameObject.activeSelf);
    }

    [Fact]
    public void PauseTogglesSoundReplaysAndResumes()
    {
        Fresh.Start();
        GameManager gm = Map();
        // Selecting stage 1 on the map starts it; the pause button then pushes the pause popup.
        Scene.Command("send Stage1 OnClick");
        Scene.Command("send PauseButton OnClick");
        PausePop pause = Popup_Manager.INSTANCE.popup_list[Scene.PausePopup].GetComponent<PausePop>();
        Assert.Equal("PausePop", Top());
        Assert.Equal(new[] { "Pause", "Resume", "Game Info", "Quit" }, new[] { pause.title.text, pause.resume.text, pause.gameinfo.text, pause.quit.text });
        Assert.False(pause.effect_off.gameObject.activeSelf || pause.bgsound_off.gameObject.activeSelf);

        // Music off and then effects off; switching music back on starts a clip whose name begins
        // with play_bgm.
        pause.BGSoundSetting();
        pause.EffectSoundSetting();
        Assert.True(pause.effect_off.gameObject.activeSelf && pause.bgsound_off.gameObject.activeSelf);
        Assert.False(SecurityPlayerPrefs.GetBool("isEffect", true) || SecurityPlayerPrefs.GetBool("isBGM", true) || SoundManager.Instance.m_BGM.isPlaying);
        pause.BGSoundSetting();
        Assert.StartsWith("play_bgm", SoundManager.Instance.m_BGM.clip.name);

        // Moves are set to 5 so the replay can be seen restoring 20. The replay counts as one more
        // fail for stage 1 and closes the popup.
        MatchManager.Instance.m_CSD.limit_Move = 5;
        int fails = gm.m_GameData.SSD_GetData(1).TotalFailCnt;
        pause.moveToGameinfo();
        Engine.RunUntilIdle(10f);
        Assert.Null(Top());
        Assert.Equal(fails + 1, gm.m_GameData.SSD_GetData(1).TotalFailCnt);
        Assert.Equal(20, MatchManager.Instance.m_CSD.limit_Move);
        Assert.False(gm.m_replaychk);

        // Escape on the pause popup resumes the game: resumechk is set and the match is Playing
        // again.
        Scene.Command("send PauseButton OnClick");
        Back();
        Assert.Null(Top());
        Assert.True(gm.resumechk);
        Assert.Equal(MatchState.Playing, MatchManager.Instance.m_MatchState);

        // quit: an ad first when one is due, then back to the map
        Engine.Run(121f);
        // The 121 s run passes the ad timer, as AdsAreDueAfterTheirTimersUnlessAdFree also shows
        // from a fresh boot, so quitting asks for exactly one interstitial.
        int ads = AdMob_Manager.Instance.InterstitialAsked;
        Scene.Command("send PauseButton OnClick");
        pause.QuitClick();
        Engine.RunUntilIdle(10f);
        Assert.Equal(ads + 1, AdMob_Manager.Instance.InterstitialAsked);
        Assert.Null(Top());
        Assert.True(gm.playquitchk);
        Assert.Equal(GAMESTATE.WorldMap, gm.GetGameState());
    }

    [Fact]
    public void MissionRewardGivesThePartsGoldAndItems()
    {
        Fresh.Start();
        GameManager gm = Map();
        // The timer and the count of 3 for the second reward item are set before opening; the
        // popup then shows 100 gold and two item sprites.
        TimeManager.Instance.m_missionremaintime = 100;
        TableDataManager.Instance.m_missiongold[0].item[1] = 3;
        Scene.Command("send MissionButton OnClick");
        MissionRewardPop mission = Popup_Manager.INSTANCE.popup_list[Scene.MissionRewardPopup].GetComponent<MissionRewardPop>();
        Assert.Equal(new[] { "Mission Reward", "Get", "100" }, new[] { mission.titletxt.text, mission.getbutton.text, mission.goldtxt.text });
        Assert.Equal(new[] { "item_01", "item_02" }, mission.List_ItemSprite.ConvertAll(x => x.spriteName).ToArray());

        // Closing the popup collects the reward: 100 gold is saved and shown on the map, the
        // counts become 1, 3, 0, and the timer goes back to 0.
        Back();
        Assert.Null(Top());
        Assert.Equal(100, SecurityPlayerPrefs.GetInt("MyGold", 0));
        Assert.Equal("100", WorldMapUI.instance.goldtxt.text);
        Assert.Equal(new[] { 1, 3, 0 }, gm.m_GameData.MyItemCnt.ToArray());
        // MyItem1 holds the count at index 1, so the item keys count from zero.
        Assert.Equal(3, SecurityPlayerPrefs.GetInt("MyItem1", 0));
        Assert.Equal(0, TimeManager.Instance.m_missionremaintime);
    }

    [Fact]
    public void TransitionsGoOnRestartStartTheSpecialMissionOrEnd()
    {
        Fresh.Start();
        GameManager gm = Map();
        Scene.Command("send Stage1 OnClick");
        // the newest stage cleared; a popup back to the map goes on to the next stage
        gm.m_playnextdir = true;
        // With m_playnextdir set, leaving to the bottom starts stage 2 and saves CurrentStage 1,
        // its zero-based index.
        Open<Parent_Pop>(Scene.StarGatePopup).MoveToBottom();
        Engine.RunUntilIdle(10f);
        Assert.Equal(GAMESTATE.ThreeMatch, gm.GetGameState());
        Assert.Equal(2, MatchManager.Instance.m_StageIndex);
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("CurrentStage", 0));

        // back to the game after a fail: the stage restarts
        MatchManager.Instance.m_CSD.limit_Move = 1;
        // With m_restatchk set, ComeBackGame restarts the current stage, refilling its moves from
        // 1, and then clears the flag.
        gm.m_restatchk = true;
        Open<Parent_Pop>(Scene.StarGatePopup).ComeBackGame();
        Engine.RunUntilIdle(10f);
        Assert.Equal(2, MatchManager.Instance.m_StageIndex);
        Assert.NotEqual(1, MatchManager.Instance.m_CSD.limit_Move);
        Assert.False(gm.m_restatchk);

        // back to the map after a quit: the game ends
        Open<Parent_Pop>(Scene.StarGatePopup).MoveToBottom();
        Engine.RunUntilIdle(10f);
        // No flag is set this time, so MoveToBottom ends the game on the map.
        Assert.Equal(GAMESTATE.WorldMap, gm.GetGameState());

        // the day's special mission from the map
        gm.m_specialmissionchk = gm.m_specialmissionstart = true;
        // With both special mission flags set, ComeBackGame starts stage 10001, and the start flag
        // is cleared once it has been used.
        Open<Parent_Pop>(Scene.StarGatePopup).ComeBackGame();
        Engine.RunUntilIdle(10f);
        Assert.Equal(GAMESTATE.ThreeMatch, gm.GetGameState());
        Assert.Equal(10001, MatchManager.Instance.m_StageIndex);
        Assert.False(gm.m_specialmissionstart);
    }

    [Fact]
    public void MyBestTruckShowsItsBonusLinesAndOkCloses()
    {
        Fresh.Start();
        Fresh.Boot();
        // Grade 2 is saved before the popup opens; the test expects info entry 3 to be active with
        // its four bonus lines.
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
        SecurityPlayerPrefs.SetInt("CurrenPart", 1);
        Map();
        int done = 0;
        NoticePop notice = Popup_Manager.INSTANCE.popup_list[Scene.NoticePopup].GetComponent<NoticePop>();
        // notice_setting sets the text and the action; ButtonClick runs the action once, and the
        // later Escape close does not run it again, so done stays 1.
        notice.notice_setting("Hello", () => done++);
        Open<NoticePop>(Scene.NoticePopup).ButtonClick();
        Engine.RunUntilIdle(10f);
        Assert.Equal("Hello", notice.notice_txt.text);
        Open<NoticePop>(Scene.NoticePopup);
        Back();
        Assert.Equal(1, done);
        Assert.Null(Top());

        // stage 5's gold box opens when it is cleared as the newest stage
        Scene.Command("send Stage5 OnClick");
        // Touch is blocked as soon as the stage ends, and the buy sound plays on the next step;
        // once the gold box popup is open, touch is allowed again.
        GameManager.Instance.newstageclear = true;
        MatchManager.Instance.EndGame();
        Engine.Step();
        Assert.False(GameManager.Instance.m_isTouch);
        Assert.Equal("buy", SoundManager.Instance.m_Effect.clip.name);
        Engine.RunUntilIdle(10f);
        Assert.Equal("GoldBoxPop", Top());
        Assert.True(GameManager.Instance.m_isTouch);

        // closing the gold box popup moves on to the next stage
        Back();
        Engine.RunUntilIdle(10f);
        // Stage 6 starts and CurrentStage 1 is saved: stages 1 to 4 form part 0, so stage 6 is
        // index 1 of part 1.
        Assert.Equal(6, MatchManager.Instance.m_StageIndex);
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("CurrentStage", 0));
    }

    [Fact]
    public void AdsAreDueAfterTheirTimersUnlessAdFree()
    {
        Fresh.Start();
        Fresh.Boot();
        // No ad is due straight after the boot; after 121 s one is.
        Assert.False(Popup_Manager.INSTANCE.addisplaychk());
        Engine.Run(121f);
        Assert.True(Popup_Manager.INSTANCE.addisplaychk());
        int asked = AdMob_Manager.Instance.InterstitialAsked;
        // Together the two calls ask twice; after that no ad is due, so another ResumeAdsChk asks
        // nothing.
        Popup_Manager.INSTANCE.adddisplaysetting();
        Popup_Manager.INSTANCE.ResumeAdsChk();
        Assert.Equal(asked + 2, AdMob_Manager.Instance.InterstitialAsked);
        Assert.False(Popup_Manager.INSTANCE.addisplaychk());
        Popup_Manager.INSTANCE.ResumeAdsChk();
        Assert.Equal(asked + 2, AdMob_Manager.Instance.InterstitialAsked);

        Engine.Run(121f);
        // Even after the timer has passed again, AdsFreeChk stops both the due check and the
        // request.
        GameManager.Instance.m_GameData.AdsFreeChk = true;
        Popup_Manager.INSTANCE.ResumeAdsChk();
        Assert.False(Popup_Manager.INSTANCE.addisplaychk());
        Assert.Equal(asked + 2, AdMob_Manager.Instance.InterstitialAsked);
    }
}
