/*
 * Plays stage 1 and a few others through scene messages and checks the board model: its layout and
 * neighbours, swaps, matches, special items, scoring, mission counts and the saved results of a
 * clear or a fail. Start, Touch and At are internal so ItemTests can reuse them. Start boots the
 * game and starts a stage, Touch sends OnMouseUp to the item on a cell, and At reads a board's
 * current item. Two touches on neighbouring cells swap them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests
{
    // the game booted and stage n started, as GameStart does from the title or the map
    internal static MatchManager Start(int stage)
    {
        // Recorded analytics events are cleared before the boot, so the GameEnd assertions see
        // only this run's events; the idle run lets the stage settle before any touch.
        Fresh.Start();
        GoogleAnalytics_Manager.Instance.Events.Clear();
        GameManager gm = Fresh.Boot();
        gm.SetGameState(GAMESTATE.ThreeMatch);
        gm.GameStart(stage);
        Engine.RunUntilIdle(10f);
        return MatchManager.Instance;
    }

    internal static void Touch(int x, int y)
    {
        // The path is Boards/Cell_x_y/Item with y as the row, and the message reaches whichever
        // item sits on that cell at the time.
        Scene.Command("send Boards/Cell_" + x + "_" + y + "/Item OnMouseUp");
    }

    internal static Item At(int x, int y)
    {
        return MatchManager.Instance.GetBoard(x, y).m_Item;
    }

    [Fact]
    public void StageStartsFromItsDataWithNoReadyMadeMatch()
    {
        MatchManager match = Start(1);
        // 81 boards make the 9 × 9 grid that the coordinates 0 to 8 address.
        Assert.Equal(81, match.m_ListBoard.Count);
        Assert.Equal(ColorType.RED, At(2, 4).m_Color);
        Assert.Equal(MatchState.Playing, match.m_MatchState);
        Assert.Equal(Utils.StepType.Step, match.m_StepType);
        Assert.Equal("20", UI_ThreeMatch.Instance.m_MoveLabel.text);
        Assert.Equal("OrderN Red 8", UI_ThreeMatch.Instance.m_ListMissionLabel[0].text);
        // Neighbour links: (1, 0) is to the right of (0, 0), and (0, 1) drops into (0, 0), so
        // items fall toward lower y.
        Assert.Same(At(1, 0).m_Board, At(0, 0).m_Board[SQR_DIR.RIGHT]);
        Assert.Same(At(0, 0).m_Board, At(0, 1).m_Board.Drop);

        // Starting 10001 reuses the same manager; the special stage has 15 moves and a red
        // mission, and no match is left ready-made after the fill.
        GameManager.Instance.GameStart(10001);
        Engine.RunUntilIdle(10f);
        Assert.Equal(15, match.m_CSD.limit_Move);
        Assert.Empty(match.FindMatchGroups());
        Assert.Equal(MissionKind.Red, MissionManager.Instance.List_MsInfo_PC[0].kind);
    }

    [Fact]
    public void SwitchWithoutMatchGoesBackAndCostsNoMove()
    {
        MatchManager match = Start(1);
        Item a = At(0, 0), b = At(1, 0);
        Touch(0, 0);
        Touch(2, 2);            // not a neighbour: selects that one instead
        Touch(0, 0);
        Touch(1, 0);
        Assert.Same(a, At(0, 0));
        Assert.Same(b, At(1, 0));
        Assert.Equal(20, match.m_CSD.limit_Move);
        // No selection is left after the swap that went back.
        Assert.False(Item.SwitchingTouch);
    }

    [Fact]
    public void MatchesBurstScoreAndMakeSpecialItems()
    {
        MatchManager match = Start(1);
        Touch(4, 4);
        Touch(5, 4);            // R R R in row 4
        Assert.Equal(19, match.m_CSD.limit_Move);
        // One move is spent; 180 points for three reds is 60 per item, the rate the rainbow test
        // relies on.
        Assert.Equal(180, match.m_Score);
        // The three reds take the red mission from 8 to 5.
        Assert.Equal(5, MissionManager.Instance.List_MsInfo_PC[0].count);
        Assert.Empty(match.FindMatchGroups());
        // No matches are left and no board is empty, so cascades and the refill are finished when
        // Touch returns.
        Assert.All(match.m_ListBoard, bd => Assert.NotNull(bd.m_Item));

        Touch(2, 5);
        Touch(2, 6);            // four in row 6: a Line_Y where the item landed
        Assert.Equal(ItemType.Line_Y, At(2, 6).m_ItemType);
        Assert.Equal(ColorType.RED, At(2, 6).m_Color);
    }

    [Fact]
    public void AnLShapeMakesACrossAndALineItemClearsItsColumn()
    {
        MatchManager match = Start(1);
        Touch(2, 6);
        Touch(3, 6);            // row 6 and column 2 meet: Line_C
        Assert.Equal(ItemType.Line_C, At(2, 6).m_ItemType);

        match = Start(1);
        Board bd = match.GetBoard(3, 4);
        bd.ItemDestroy();
        bd.GenItem(ItemType.Line_X, ColorType.RED);
        // Row 4 is captured before the move because the burst items are replaced; each of the old
        // ones must end inactive.
        Item[] row = Enumerable.Range(0, MatchDefine.MaxX).Select(x => At(x, 4)).ToArray();
        Touch(4, 4);
        Touch(5, 4);            // the red line item is in the match: its row bursts
        Assert.All(row, item => Assert.False(item.gameObject.activeSelf));
        Assert.All(match.m_ListBoard, b => Assert.NotNull(b.m_Item));
    }

    [Fact]
    public void RainbowWithALineTurnsItsColourIntoLinesAndClearsTheStage()
    {
        MatchManager match = Start(2);
        // The item at (7, 1) combines with a line item, while the one at (8, 1) does not combine
        // with a normal item.
        Assert.True(At(7, 1).CheckCombine(ItemType.Line_X));
        Assert.False(At(8, 1).CheckCombine(ItemType.Normal));
        ColorType color = At(8, 1).m_Color;
        // The number of items in the rainbow's target colour before the swap; at 60 points each,
        // the score must reach at least that.
        int before = match.m_ListBoard.Count(bd => bd.m_Item.m_Color == color);
        Touch(7, 1);
        Touch(8, 1);
        Assert.True(MissionManager.Instance.IsClear());
        Assert.True(match.m_Score >= before * 60);
        SSD ssd = GameManager.Instance.m_GameData.SSD_GetData(2);
        Assert.Equal(1, ssd.TotalClearCnt);
        Assert.Equal(match.m_Score, ssd.BestScore);
        // The stars saved for stage 2 equal the MyStar total, since no other stage has been
        // cleared in this run.
        Assert.Equal(ssd.BestStartCnt, SecurityPlayerPrefs.GetInt("MyStar", 0));
        Assert.Contains(GoogleAnalytics_Manager.Instance.Events, e => e.StartsWith("GameEnd 2 clear"));
        Assert.Equal(GAMESTATE.WorldMap, GameManager.Instance.GetGameState());
    }

    [Fact]
    public void LastMoveWithoutTheMissionsFailsBackToTheMap()
    {
        MatchManager match = Start(1);
        // With one move left, the single swap ends the stage with its missions unfinished, which
        // is saved as a fail and returns the game to the map.
        match.m_CSD.limit_Move = 1;
        Touch(4, 4);
        Touch(5, 4);
        Assert.Equal(MatchState.End, match.m_MatchState);
        SSD ssd = GameManager.Instance.m_GameData.SSD_GetData(1);
        Assert.Equal(1, ssd.FailCount);
        Assert.Equal(1, ssd.TotalFailCnt);
        Assert.Equal(0, ssd.TotalClearCnt);
        Assert.False(GameManager.Instance.newstageclear);
        Assert.Contains(GoogleAnalytics_Manager.Instance.Events, e => e.StartsWith("GameEnd 1 fail"));
        Assert.Equal(GAMESTATE.WorldMap, GameManager.Instance.GetGameState());
    }
}
