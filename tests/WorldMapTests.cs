/*
 * Drives the title, world map and match flow end to end. Each test writes save keys, boots,
 * presses buttons and steps the engine, then reads results back from Scene.Show text, save keys
 * and the game state. OpenMap places a returning player at a saved part and stage, Press starts a
 * stage from its map button, Clear acts out the end of a stage with a star count, and
 * RunUntilArrived steps until the truck's arrival effect shows. Saved part and stage are
 * zero-based while map stages count from 1, so part 1 stage 0 is map stage 5.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

// Play from the title, the world map, moving on after a clear, the match-3 background.
// The map (host/WorldMapScene.cs): part 0 stages 1-4, part 1 stages 5-8, part 2 stage 9; a gold box on stage 5, a star gate (15 stars) on stage 7.
public class WorldMapTests
{
    // A returning player at that place on the map presses play on the title.
    static GameManager OpenMap(int part, int stage)
    {
        // GamePalyFirst false skips the first-play path, where Play goes straight into stage 1.
        SecurityPlayerPrefs.SetBool("GamePalyFirst", false);
        SecurityPlayerPrefs.SetInt("CurrenPart", part);
        SecurityPlayerPrefs.SetInt("CurrentStage", stage);
        GameManager gm = Fresh.Boot();
        UI_Main.Instance.PlayClick();
        Engine.Run(0.5f);
        return gm;
    }

    // Presses a stage's button; the stage starts a frame later.
    static void Press(int stage)
    {
        // Finds the button by object name, so the argument is the map number counted from 1.
        GameObject.Find("Stage" + stage).SendMessage("OnClick");
        Engine.Run(0.1f);
    }

    // What MatchManager does when the stage is cleared with these stars, then back to the map.
    static void Clear(int stars)
    {
        // True only when the cleared stage is the next new one; for example, at part 0 stage 0
        // TotalnowStage is 0, so clearing stage 1 gives 1 == 0 + 1.
        GameManager.Instance.newstageclear = MatchManager.Instance.m_StageIndex == StageItemManager.Instance.TotalnowStage + 1;
        StageItemManager.Instance.rewardstar = stars;
        MatchManager.Instance.EndGame();
    }

    static void RunUntilArrived()
    {
        // Stops after 300 frames, so a truck that never arrives fails the asserts instead of
        // hanging the test.
        for (int i = 0; i < 300 && !StageItemManager.Instance.arrivedeffect.gameObject.activeSelf; i++)
        {
            Engine.Step();
        }
    }

    [Fact]
    public void PlayStartsStageOneOnFirstPlayAndOpensTheMapAfter()
    {
        Fresh.Start();
        // Events are cleared before Boot so that the NewUser event checked below comes from this
        // run.
        GoogleAnalytics_Manager.Instance.Events.Clear();
        GameManager gm = Fresh.Boot();

        UI_Main.Instance.PlayClick();
        Assert.Equal("play_click", SoundManager.Instance.m_Effect.clip.name);
        Engine.Run(0.1f);
        Assert.Contains("NewUser 0 1", GoogleAnalytics_Manager.Instance.Events);
        Assert.True(AnimationManager.Instance.m_ListAni.TrueForAll(a => a.isPlaying));
        Assert.Equal(GAMESTATE.ThreeMatch, gm.GetGameState());
        Assert.Equal(1, MatchManager.Instance.m_StageIndex);

        // After the restart the first play is over, so Play opens the map instead of a stage.
        gm = Fresh.Restart();
        UI_Main.Instance.PlayClick();
        Engine.Run(0.5f);
        Assert.Equal(GAMESTATE.WorldMap, gm.GetGameState());
        Assert.Contains("stage  1: button0, stars 0", Scene.Show());
    }

    [Fact]
    public void TitleButtonsSwitchStatesAndGdprFollowsTheCountry()
    {
        Fresh.Start();
        GameManager gm = Fresh.Boot();
        UI_Main main = UI_Main.Instance;

        // ButtonClick chooses by the object's name: Button 3 hides the map and its camera, Button
        // 1 opens the map, and Button 2 opens the match.
        main.ButtonClick(new GameObject("Button 3"));
        Assert.False(gm.m_WorldMap.activeSelf);
        Assert.False(gm.WorldCamera.enabled);
        main.ButtonClick(new GameObject("Button 1"));
        Assert.Equal(GAMESTATE.WorldMap, gm.GetGameState());
        Assert.Contains("truck  at stage 1", Scene.Show());
        main.ButtonClick(new GameObject("Button 2"));
        Assert.Equal(GAMESTATE.ThreeMatch, gm.GetGameState());

        CultureInfo before = CultureInfo.CurrentCulture;
        try
        {
            // ClearCachedData after each switch keeps culture lookups from returning the previous
            // culture's values; CheckGDPR is expected true for de-DE and false for ko-KR.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            CultureInfo.CurrentCulture.ClearCachedData();
            Assert.True(main.CheckGDPR());
            CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
            CultureInfo.CurrentCulture.ClearCachedData();
            Assert.False(main.CheckGDPR());
        }
        finally
        {
            // The culture is restored even if an assert fails, so later tests see the original
            // one.
            CultureInfo.CurrentCulture = before;
            CultureInfo.CurrentCulture.ClearCachedData();
        }
    }

    [Fact]
    public void MapShowsStagesAndOnlyReachedStagesStart()
    {
        Fresh.Start();
        // BestStartCnt in SSD1 and SSD2 shows up as the stars on stages 1 and 2.
        DataManager.SaveToPlayerPrefs("SSD1", new SSD { BestStartCnt = 3 });
        DataManager.SaveToPlayerPrefs("SSD2", new SSD { BestStartCnt = 1 });
        GameManager gm = OpenMap(0, 2);

        string show = Scene.Show();
        Assert.Contains("stage  1: button0, stars 3", show);
        Assert.Contains("stage  2: button0, stars 1", show);
        // The stage after the saved one shows button5 and those beyond show g0; stage 9 is not
        // drawn while the camera is at the bottom.
        Assert.Contains("stage  3: button5, stars 0", show);
        Assert.Contains("stage  4: g0, stars 0", show);
        Assert.Contains("stage  5: g0, stars 0, gold box 50", show);
        Assert.DoesNotContain("stage  9", show);
        Assert.Contains("truck  at stage 3", show);
        GameObject mytruck = WorldMapUI.instance.mytruckpostion.gameObject;
        Assert.False(mytruck.activeSelf);

        // the player drags the map to its top: the far parts show, the my-position button comes up
        gm.WorldCamera.transform.position = new Vector3(0, 2100, 0);
        Engine.Run(0.5f);
        Assert.True(mytruck.activeSelf);
        Assert.Contains("stage  9", Scene.Show());
        Assert.DoesNotContain("stage  1", Scene.Show());
        gm.m_WorldMap.SendMessage("returnmypostion");
        Engine.Run(0.5f);
        Assert.False(mytruck.activeSelf);

        // Stage 4 is past the truck's stage 3 and does not start, while stage 2 does.
        Press(4);
        Assert.Equal(GAMESTATE.WorldMap, gm.GetGameState());
        Press(2);
        Assert.Equal(GAMESTATE.ThreeMatch, gm.GetGameState());
        Assert.Equal(2, MatchManager.Instance.m_StageIndex);
    }

    [Fact]
    public void NewClearShowsStarsWalksToNextStageSavesAndStartsIt()
    {
        Fresh.Start();
        GameManager gm = OpenMap(0, 0);
        Press(1);
        // A first clear of stage 1 with 2 stars sends the truck to stage 2, saves CurrentStage as
        // 1, and stage 2 starts about a second after arrival.
        Clear(2);
        Assert.Contains("stage  1: button0, stars 2", Scene.Show());

        RunUntilArrived();
        Assert.Contains("truck  at stage 2", Scene.Show());
        Assert.Contains("stage  2: button0, stars 0", Scene.Show());
        Engine.Run(1f);
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("CurrentStage", 0));
        Assert.Equal(GAMESTATE.ThreeMatch, gm.GetGameState());
        Assert.Equal(2, MatchManager.Instance.m_StageIndex);
    }

    [Fact]
    public void ClearOpensGoldBoxOrCrossesPartsOrStopsAtLastStage()
    {
        // stage 5 has a gold box: its gold is added and saved, the truck stays
        Fresh.Start();
        GameManager gm = OpenMap(1, 0);
        Press(5);
        Clear(3);
        string show = Scene.Show();
        Assert.Contains("stage  5: button0, stars 3, gold box opened", show);
        Assert.Contains("gold   50", show);
        Assert.Contains("truck  at stage 5", show);
        // The 50 is stage 5's box gold on a fresh save that started at 0.
        Assert.Equal(50, SecurityPlayerPrefs.GetInt("MyGold", 0));
        Assert.Equal(GAMESTATE.WorldMap, gm.GetGameState());

        // stage 4 ends part 0; the player quit the result: the truck walks into part 1, no stage starts
        Fresh.Start();
        gm = OpenMap(0, 3);
        Press(4);
        StageItemManager.Instance.playExitchk = true;
        Clear(1);
        Engine.Run(3f);
        // Crossing into part 1 saves part 1 and stage 0, and the truck ends at map stage 5 with
        // the my-position button shown.
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("CurrenPart", 0));
        Assert.Equal(0, SecurityPlayerPrefs.GetInt("CurrentStage", -1));
        Assert.Equal(GAMESTATE.WorldMap, gm.GetGameState());
        Assert.Contains("truck  at stage 5", Scene.Show());
        Assert.True(WorldMapUI.instance.mytruckpostion.gameObject.activeSelf);

        // stage 7 needs 15 stars: the star gate popup opens, the truck stays
        Fresh.Start();
        gm = OpenMap(1, 1);
        Press(6);
        // Stage 7 needs 15 stars but this fresh save holds only the 3 just earned, so StarGatePop
        // opens and CurrentStage stays 1.
        Clear(3);
        Engine.Run(3f);
        Assert.Equal("StarGatePop", Popup_Manager.INSTANCE.TopPopup().name);
        Assert.Contains("truck  at stage 6", Scene.Show());
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("CurrentStage", 0));

        // stage 9 is the last: nothing moves
        Fresh.Start();
        gm = OpenMap(2, 0);
        Press(9);
        Clear(3);
        Engine.Run(3f);
        // TotalnowStage 8 is part 2 stage 0 at four stages per earlier part, and it stays 8 after
        // the last stage is cleared.
        Assert.Equal(8, StageItemManager.Instance.TotalnowStage);
        Assert.Equal(GAMESTATE.WorldMap, gm.GetGameState());
        Assert.Contains("truck  at stage 9", Scene.Show());
    }

    [Fact]
    public void DirNextStageMovesOnWithoutTheMap()
    {
        Fresh.Start();
        GameManager gm = OpenMap(1, 0);
        Press(5);
        // DirNextStage goes on without the result or the map: it still adds stage 5's 50 gold,
        // saves CurrentStage 1, and starts stage 6.
        StageItemManager.Instance.rewardstar = 2;
        StageItemManager.Instance.DirNextStage();
        Engine.Run(0.1f);
        Assert.Equal(50, SecurityPlayerPrefs.GetInt("MyGold", 0));
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("CurrentStage", 0));
        Assert.Equal(GAMESTATE.ThreeMatch, gm.GetGameState());
        Assert.Equal(6, MatchManager.Instance.m_StageIndex);
    }

    [Fact]
    public void BackgroundTakesItsSpriteWhenTheStageOpens()
    {
        Fresh.Start();
        GameManager gm = Fresh.Boot();
        // With nowPart 2, entering the match is expected to set BG1 as the background.
        StageItemManager.Instance.nowPart = 2;
        gm.SetGameState(GAMESTATE.ThreeMatch);
        Assert.Contains("bg     Background: BG1", Scene.Show());
    }
}
