/*
 * Drives the hidden cheat panel through scene commands: a fixed sequence of button taps reveals
 * it, and its inputs and buttons then change saved progress, the time scale and the first-play
 * state. Each test calls Fresh.Start and Fresh.Boot before sending commands. Fresh.Restart is
 * called afterwards to reload and read what the cheat saved. The panel is looked up by name on
 * every use, so each assertion reads the current object.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CheatTests
{
    /// <summary>
    /// Sent as one comma-separated argument to the CheatButtons Tap message; Unlock replays exactly
    /// this order.
    /// </summary>
    const string Order = "LeftButton,RightButton,LeftButton,RightButton";

    static GameObject Panel()
    {
        // Looked up through Engine.AllObjects because the tests read it while it is still
        // inactive; First throws if no object is named CheatStage.
        return Engine.AllObjects.First(o => o.name == "CheatStage");
    }

    static void Unlock()
    {
        Scene.Command("send CheatButtons Tap " + Order);
    }

    [Fact]
    public void TheCommandOrderShowsThePanelAndAWrongOrderIsForgottenAfterASecond()
    {
        Fresh.Start();
        Fresh.Boot();

        // The correct order placed after two wrong taps still leaves the panel hidden; only the
        // separate Unlock that follows shows it.
        Scene.Command("send CheatButtons Tap RightButton,LeftButton," + Order);
        Assert.False(Panel().activeSelf);
        Unlock();
        Assert.True(Panel().activeSelf);
        Assert.Contains("sprite CheatStage: CheatStage", Scene.Show());
    }

    [Fact]
    public void SubmitUnlocksTheStagesBeforeItAndSetsTheTimeScale()
    {
        Fresh.Start();
        Fresh.Boot();
        Unlock();

        // Both values are entered as text through set_value; SubmitCheat reads them, and the new
        // time scale is checked at once, before any restart.
        Scene.Command("send StageInput set_value 7");
        Scene.Command("send TimeScaleInput set_value 2");
        Scene.Command("send CheatStage SubmitCheat");
        Assert.Equal(2f, Time.timeScale);

        // Part 0 has four stages, so stage 7 is part 1's third.
        GameData data = Fresh.Restart().m_GameData;
        // Every stage before 7 is saved with three stars, so 6 × 3 = 18 stars, and the last of
        // them, key 6, holds the 9999 best score.
        Assert.Equal(1, data.CurrentPart);
        Assert.Equal(2, data.CurrentStage);
        Assert.Equal(18, data.MyStar);
        Assert.Equal(9999, data.Dic_SSD[6].BestScore);
        Scene.Command("send UI_Main PlayClick");
        string map = Scene.Show();
        // Exactly six map lines for stages end in three stars; stage 7 shows as a playable button
        // and stage 8 as unplayed with no stars.
        Assert.Equal(6, map.Split('\n').Count(line => line.StartsWith("stage") && line.EndsWith("stars 3")));
        Assert.Contains("stage  7: button", map);
        Assert.Contains("stage  8: g0, stars 0", map);
        Assert.Contains("truck  at stage 7", map);
        Assert.Contains("gold   100000", map);
    }

    [Fact]
    public void EntriesThatAreNoNumbersLogTheirErrorAndChangeNothing()
    {
        Fresh.Start();
        Fresh.Boot();
        Unlock();
        // Console.Error is swapped for a StringWriter so the parse messages can be read; the
        // finally block puts the old writer back even if a command throws.
        StringWriter log = new StringWriter();
        TextWriter error = Console.Error;
        Console.SetError(log);
        try
        {
            Scene.Command("send StageInput set_value seven");
            Scene.Command("send TimeScaleInput set_value fast");
            Scene.Command("send CheatStage SubmitCheat");
        }
        finally
        {
            Console.SetError(error);
        }

        Assert.Contains("[Stage]Parse Fail", log.ToString());
        Assert.Contains("[TiemScale]Parse Fail", log.ToString());
        // After both parses fail the time scale stays at 1 and neither MyGold nor SSD1 is written,
        // so the submit saved nothing.
        Assert.Equal(1f, Time.timeScale);
        Assert.False(PlayerPrefs.HasKey("MyGold"));
        Assert.False(PlayerPrefs.HasKey("SSD1"));
    }

    [Fact]
    public void ResetMakesTheNextStartAFirstPlayAndCloseHidesThePanel()
    {
        Fresh.Start();
        GameManager gm = Fresh.Boot();
        // Seeds a played stage 3, gold, a current stage, an item count and a cash item cover, then
        // restarts, so the reset has non-default values to overwrite.
        gm.m_GameData.SSD_Save(3, new SSD { BestScore = 500, BestStartCnt = 2 });
        SecurityPlayerPrefs.SetInt("MyGold", 700);
        SecurityPlayerPrefs.SetInt("CurrentStage", 3);
        SecurityPlayerPrefs.SetInt("MyItem1", 5);
        SecurityPlayerPrefs.SetBool("ItemCovers2", false);
        gm = Fresh.Restart();
        Assert.False(gm.m_GameData.GamePlayFirst);
        Unlock();

        Scene.Command("send CheatStage OnClickReSet");
        // The reset sets the mission timer to about one day ahead; the range allows up to one
        // minute before the tick count taken here, because the reset ran just before it.
        long day = DateTime.Now.AddDays(1).Ticks;
        Assert.InRange(TimeManager.Instance.m_missionremaintime, day - TimeSpan.TicksPerMinute, day);
        Scene.Command("send CheatStage OnClickClose");
        Assert.False(Panel().activeSelf);

        GameData data = Fresh.Restart().m_GameData;
        Assert.True(data.GamePlayFirst);
        Assert.Equal(0, data.MyGold);
        Assert.Equal(0, data.CurrentStage);
        // After the reset and a restart, each of the three item counts is back to 2 and every cash
        // item cover is back to true.
        Assert.Equal(new[] { 2, 2, 2 }, data.MyItemCnt.ToArray());
        Assert.Equal(new[] { true, true, true }, data.CashItemCover);
        Assert.Equal(0, data.Dic_SSD[3].BestStartCnt);
        Assert.Equal(0, data.Dic_SSD[3].BestScore);
    }
}
