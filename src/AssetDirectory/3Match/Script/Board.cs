using System;
using System.Collections.Generic;
using UnityEngine;

// One cell of the 9x9 board: its item, its panels and its neighbours.
public class Board : MonoBehaviour
{
    public static List<BottlePanel> m_ListBottlePanel = new List<BottlePanel>();
    public static bool isTutorialSeed;
    public static List<ColorType> List_Seed = new List<ColorType>();

    public Item m_Item;
    public bool m_IsJamBoard;
    public bool IsNowItemSwitch;
    public bool IsNowItemMatch;
    public bool IsItemArountBrust;
    public Board Drop;

    // neighbour in a direction (null at the edge)
    public Board this[SQR_DIR dir]
    {
        get { throw new NotImplementedException(); }
    }

    public Board this[int dir]
    {
        get { throw new NotImplementedException(); }
    }

    public void JamPanelCreate()
    {
        throw new NotImplementedException();
    }

    public void ItemDestroy()
    {
        throw new NotImplementedException();
    }

    public void GenItem(ItemType type, ColorType color)
    {
        throw new NotImplementedException();
    }

    public int FindMatches_Dir_Recursive(ColorType color, SQR_DIR dir, ref bool isButterflyCheck, int count)
    {
        throw new NotImplementedException();
    }

    public List<Board> GetBoardAround(int range, bool flag)
    {
        throw new NotImplementedException();
    }

    public List<Board> GetBoardDir(SQR_DIR dir)
    {
        throw new NotImplementedException();
    }

    public bool ItemAroundSameKind(MissionKind kind)
    {
        throw new NotImplementedException();
    }

    public int PanelAroundSameKind(MissionKind kind)
    {
        throw new NotImplementedException();
    }

    public int PanelAroundSameKind(MissionKind kind, ColorType color)
    {
        throw new NotImplementedException();
    }

    public bool ItemSameKind(MissionKind kind)
    {
        throw new NotImplementedException();
    }

    public int PanelSameKind(MissionKind kind)
    {
        throw new NotImplementedException();
    }

    public int PanelAroundBrustCount()
    {
        throw new NotImplementedException();
    }

    public int PanelBrustCount()
    {
        throw new NotImplementedException();
    }
}

// A bottle panel: opened when a key item bursts.
public class BottlePanel
{
    public void BottleBrust(Item item)
    {
        throw new NotImplementedException();
    }
}
