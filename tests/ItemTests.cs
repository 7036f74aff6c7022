/*
 * Plays stages 11 to 15 with the MatchTests helpers to check the special items: key and bottles,
 * spirals and mystery, the time bomb, the jelly monster and auto play. Each scenario starts a
 * stage, swaps two neighbouring cells with two touches, and then reads the item classes' static
 * counters, mission counts, remaining moves and saved stage data. Engine.ThrowExceptions is
 * switched off before any move that ends a stage.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static MatchTests;

public class ItemTests
{
    [Fact]
    public void BurstingKeyBreaksEveryBottle()
    {
        MatchManager match = Start(11);
        // Stage 11 begins with one key and four bottled cells.
        Assert.Equal(1, KeyItem.m_Count);
        Assert.Equal(4, Board.m_ListBottlePanel.Count);
        Item bottled = At(2, 2);
        Touch(2, 2);
        Touch(2, 3);            // shut in its bottle: no switch
        // The same item still at (2, 2) and no move spent (20 left) show that a bottled item
        // cannot be swapped.
        Assert.Same(bottled, At(2, 2));
        Assert.Equal(20, match.m_CSD.limit_Move);

        Touch(0, 8);
        Touch(1, 8);            // Line_X with Line_Y: row 8 with the key bursts
        Assert.Equal(0, KeyItem.m_Count);
        Assert.Empty(Board.m_ListBottlePanel);
        // Beyond the shared bottle list, each board's own bottle reference is cleared and the
        // bottle object under Cell_2_2 is gone, so the three records of a bottle agree.
        Assert.All(match.m_ListBoard, bd => Assert.Null(bd.m_BottlePanel));
        Assert.Null(GameObject.Find("Boards/Cell_2_2/Bottle"));

        // Restarting stage 11 reaches the same result another way, with a rainbow swap.
        Start(11);
        Touch(3, 7);
        Touch(3, 8);            // a rainbow with the key: every item of the key's colour bursts, the key too
        Assert.Equal(0, KeyItem.m_Count);
        Assert.Empty(Board.m_ListBottlePanel);
    }

    [Fact]
    public void SpiralsBurstBesideAMatchAndMysteryWithALine()
    {
        MatchManager match = Start(12);
        Assert.Equal(5, SpiralItem.m_Count);
        Assert.Equal(1, MysteryItem.m_Count);
        Touch(4, 4);
        Touch(5, 4);            // R R R in row 4 between the spirals at (3,3) and (3,5)
        Assert.Equal(3, SpiralItem.m_Count);
        // The mission label follows the spiral counter: 5 − 2 = 3 left.
        Assert.Equal("OrderN Spiral 3", UI_ThreeMatch.Instance.m_ListMissionLabel[0].text);

        Touch(0, 8);
        Touch(1, 8);            // row 8 and column 1: two spirals and the mystery
        Assert.Equal(1, SpiralItem.m_Count);
        Assert.Equal(0, MysteryItem.m_Count);
        // The mission's count of 1 matches the one spiral left; two moves were spent, so 20 − 2 =
        // 18.
        Assert.Equal(1, MissionManager.Instance.List_MsInfo_PC[0].count);
        Assert.Equal(18, match.m_CSD.limit_Move);
    }

    [Fact]
    public void TimeBombCountsDownWarnsAndFailsTheStageAtZero()
    {
        MatchManager match = Start(13);
        TimeBombItem bomb = (TimeBombItem)At(3, 8);
        // The bomb starts showing 4 with its effect object active; each move takes one off.
        Assert.Equal("4", bomb.m_TextMesh.text);
        Assert.True(bomb.BurstEffect.activeSelf);
        Touch(4, 4);
        Touch(5, 4);
        Assert.Equal("3", bomb.m_TextMesh.text);
        Assert.Equal("timebomb_ticking", SoundManager.Instance.m_Effect.clip.name);
        Assert.Contains("t3!", Scene.ShowBoard());
        Touch(2, 5);
        Touch(2, 6);
        Touch(8, 0);
        Touch(8, 1);
        // Three moves so far: 4 → 3 → 2 → 1, so the next move brings it to zero.
        Assert.Equal(1, bomb.m_Value);
        Engine.ThrowExceptions = false;      // the stage ends on the map
        Touch(8, 7);
        Touch(8, 8);
        Assert.Equal(MatchState.End, match.m_MatchState);
        // The failed end is saved for stage 13, and four moves were spent: 20 − 4 = 16.
        Assert.Equal(1, GameManager.Instance.m_GameData.SSD_GetData(13).FailCount);
        Assert.Equal(16, match.m_CSD.limit_Move);

        match = Start(13);
        Touch(0, 8);
        Engine.ThrowExceptions = false;
        Touch(1, 8);            // row 8 bursts the bomb: its mission is done
        Assert.True(MissionManager.Instance.IsClear());
        // The clear is recorded once in stage 13's saved data.
        Assert.Equal(1, GameManager.Instance.m_GameData.SSD_GetData(13).TotalClearCnt);
    }

    [Fact]
    public void FullJellyMonFliesToTheTouchedBoard()
    {
        MatchManager match = Start(14);
        JellyMon jelly = (JellyMon)At(3, 3);
        Assert.Equal(ColorType.ORANGE, jelly.m_Color);
        // Nine feeds here plus the two oranges eaten by the swap give 9 + 2 = 11, which makes it
        // full.
        for (int i = 0; i < 9; i++)
        {
            jelly.EatCount();   // fed before
        }
        Touch(3, 4);
        Touch(3, 5);            // the oranges above and below it burst: eaten; it falls onto the jam
        Assert.Equal(11, jelly.m_EatCnt);
        Assert.Same(jelly, At(3, 4));
        Assert.True(jelly.m_Board.m_IsJamBoard);
        Assert.Equal("JellyMonFull_1", jelly.m_SpriteRender.sprite.name);
        Assert.True(jelly.GetComponentInChildren<ParticleSystem>(true).gameObject.activeSelf);

        GameObject select = UI_ThreeMatch.Instance.m_JellyMonSelect;
        // Touching the full jelly opens the drop selector and enters JellyMonDrop; a second touch
        // on it cancels back to Switching.
        Touch(3, 4);
        Assert.True(select.activeSelf);
        Assert.Equal(TouchState.JellyMonDrop, match.m_TouchState);
        Touch(3, 4);            // again: cancelled
        Assert.False(select.activeSelf);
        Assert.Equal(TouchState.Switching, match.m_TouchState);

        // The jam mission count is read before the drop. Afterwards the jelly and the target test
        // as null because Unity's overloaded == treats destroyed objects as null.
        Touch(3, 4);
        int jam = MissionManager.Instance.List_MsInfo_PC[0].count;
        Item target = At(6, 3);
        Touch(6, 3);
        Assert.False(select.activeSelf);
        Assert.True(jelly == null && target == null);
        Assert.True(match.GetBoard(6, 3).m_IsJamBoard);
        Assert.True(MissionManager.Instance.List_MsInfo_PC[0].count < jam);
        // Single also proves that exactly one jelly is on the board; the new one is in column 6
        // with an empty count, every board is refilled and the step type is back to Step.
        JellyMon next = (JellyMon)match.m_ListBoard.Single(bd => bd.m_Item is JellyMon).m_Item;
        Assert.Equal(6, next.m_Board.X);
        Assert.Equal(0, next.m_EatCnt);
        Assert.Equal(39, match.m_CSD.limit_Move);
        Assert.All(match.m_ListBoard, bd => Assert.NotNull(bd.m_Item));
        Assert.Equal(Utils.StepType.Step, match.m_StepType);
    }

    [Fact]
    public void AutoPlayPlaysTheCombinationFirstAndOnToTheEnd()
    {
        Fresh.Start();
        GameManager gm = Fresh.Boot();
        // The auto play object is built before stage 15 starts; the loop then steps until the
        // match is Playing.
        Scene.BuildAutoPlay(new[] { "AutoPlay" });
        gm.SetGameState(GAMESTATE.ThreeMatch);
        gm.GameStart(15);
        MatchManager match = MatchManager.Instance;
        while (match.m_MatchState != MatchState.Playing)
        {
            Engine.Step();
        }
        Item x = At(0, 8), y = At(1, 8);
        // Steps until auto play spends its first move; by then both items of the (0, 8)/(1, 8)
        // combination are destroyed, so that pair was its first choice.
        while (match.m_CSD.limit_Move == 20)
        {
            Engine.Step();
        }
        Assert.True(x == null && y == null);
        Engine.ThrowExceptions = false;
        // Runs up to 60 simulated seconds until idle, by which time auto play has ended the stage
        // and cleared the missions.
        Engine.RunUntilIdle(60f);
        Assert.Equal(MatchState.End, match.m_MatchState);
        Assert.True(MissionManager.Instance.IsClear());
    }
}
