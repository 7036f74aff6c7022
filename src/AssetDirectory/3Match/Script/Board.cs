using System;
using System.Collections.Generic;
using UnityEngine;

// One cell of the 9x9 board: its item, its panels and its neighbours.
public class Board : MonoBehaviour
{
    /// <summary>
    /// Shared by every board and not cleared here; BottleBrust takes a bottle out of it when the
    /// bottle breaks.
    /// </summary>
    public static List<BottlePanel> m_ListBottlePanel = new List<BottlePanel>();
    public static bool isTutorialSeed;
    public static List<ColorType> List_Seed = new List<ColorType>();

    public Item m_Item;
    public bool m_IsJamBoard;
    public bool IsNowItemSwitch;
    public bool IsNowItemMatch;
    public bool IsItemArountBrust;
    public Board Drop;          // the board above: its item falls into this one

    public int X;
    public int Y;               // 0 is the top row
    public GameObject m_JamPanel;
    public BottlePanel m_BottlePanel;           // the bottle over this board, if any
    /// <summary>
    /// Nine slots indexed by (int)SQR_DIR, so every direction value must be below 9. A null slot
    /// means the board has no neighbour that way.
    /// </summary>
    public Board[] m_Around = new Board[9];     // by SQR_DIR

    // neighbour in a direction (null at the edge)
    public Board this[SQR_DIR dir]
    {
        get { return m_Around[(int)dir]; }
    }

    public Board this[int dir]
    {
        get { return m_Around[dir]; }
    }

    // the switch and match flags that AutoPlayManager reads, from the item now here
    public void StateUpdate()
    {
        // An item under a bottle can't be swapped until the bottle breaks, because BottleBrust
        // sets m_BottlePanel back to null.
        IsNowItemSwitch = m_Item != null && m_BottlePanel == null;
        // An item of ColorType.None never counts toward a match.
        IsNowItemMatch = m_Item != null && m_Item.m_Color != ColorType.None;
        IsItemArountBrust = m_Item != null && m_Item.ArountBrust;
    }

    public void JamPanelCreate()
    {
        // A second call returns before the mission is applied, so each board counts only once for
        // the Jam mission.
        if (m_IsJamBoard)
        {
            return;
        }
        m_IsJamBoard = true;
        if (m_JamPanel != null)
        {
            m_JamPanel.SetActive(true);
        }
        MissionManager.Instance.MissionApply(gameObject, MissionType.Jam, MissionKind.None);
    }

    public void ItemDestroy()
    {
        if (m_Item != null)
        {
            m_Item.Destroy();
            m_Item = null;
        }
    }

    public void GenItem(ItemType type, ColorType color)
    {
        MatchManager.Instance.CreateItem(this, type, color);
    }

    // same-coloured items in a row from the next board on in that direction; isJamExistence is set when one stands on jam
    public int FindMatches_Dir_Recursive(ColorType color, SQR_DIR dir, ref bool isJamExistence, int count)
    {
        // The item on this board is not counted. Starting from count 0 with three same-coloured
        // items in a row beyond it, the result is 3.
        Board next = this[dir];
        if (color == ColorType.None || next == null || next.m_Item == null || next.m_Item.m_Color != color)
        {
            return count;
        }
        // This only ever sets the flag to true, so the caller must pass it in as false.
        if (next.m_IsJamBoard)
        {
            isJamExistence = true;
        }
        return next.FindMatches_Dir_Recursive(color, dir, ref isJamExistence, count + 1);
    }

    // the boards within range; with includeDiagonal the diagonal ones too
    public List<Board> GetBoardAround(int range, bool includeDiagonal)
    {
        List<Board> list = new List<Board>();
        foreach (Board bd in MatchManager.Instance.m_ListBoard)
        {
            int dx = Math.Abs(bd.X - X);
            int dy = Math.Abs(bd.Y - Y);
            // Without includeDiagonal the test is dx + dy <= range. At range 1 that gives 4 boards
            // instead of 8; at range 2 it gives 12 instead of 24. Every board in m_ListBoard is
            // checked on each call.
            if (bd != this && dx <= range && dy <= range && (includeDiagonal || dx + dy <= range))
            {
                list.Add(bd);
            }
        }
        return list;
    }

    // the boards from here to the edge in a direction
    public List<Board> GetBoardDir(SQR_DIR dir)
    {
        List<Board> list = new List<Board>();
        // This board is not included, and at the edge the list is empty.
        for (Board bd = this[dir]; bd != null; bd = bd[dir])
        {
            list.Add(bd);
        }
        return list;
    }

    // an item here that bursts from a match beside it and counts for the mission
    public bool ItemAroundSameKind(MissionKind kind)
    {
        return m_Item != null && m_Item.ArountBrust && m_Item.GetMissionKind == kind;
    }

    // the panels here are jam and bottles: none bursts from a match beside it
    public int PanelAroundSameKind(MissionKind kind)
    {
        return 0;
    }

    public int PanelAroundSameKind(MissionKind kind, ColorType color)
    {
        return 0;
    }

    public bool ItemSameKind(MissionKind kind)
    {
        return m_Item != null && m_Item.GetMissionKind == kind;
    }

    // jam counts for the Jam mission, not for a kind
    public int PanelSameKind(MissionKind kind)
    {
        return 0;
    }

    public int PanelAroundBrustCount()
    {
        return 0;
    }

    // a bottle here breaks when a key bursts, not from a match
    public int PanelBrustCount()
    {
        return 0;
    }
}

// A bottle panel over a board: its item cannot be touched until a key item bursts and breaks the bottle.
public class BottlePanel : MonoBehaviour
{
    public Board m_Board;

    // the key breaks it with an effect of the key's colour
    public void BottleBrust(Item item)
    {
        // The bottle is unlinked from the list and from its board before it is destroyed. Destroy
        // takes effect at the end of the frame, so the object still exists for the rest of this
        // one.
        Board.m_ListBottlePanel.Remove(this);
        m_Board.m_BottlePanel = null;
        EffectManager.Instance.BrustEffet_NotPiece(transform.position, item.m_Color);
        Destroy(gameObject);
    }
}
