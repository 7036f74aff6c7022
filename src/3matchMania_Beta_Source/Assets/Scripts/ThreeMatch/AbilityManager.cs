/*
 * Turns special items and their combinations into sets of boards and bursts each set through
 * MatchManager.BrustBoard. Boards are gathered by Line (a board plus its runs in the given
 * directions), by SameColor, or by GetBoardAround. Brust drops duplicates first, so a board named
 * twice bursts once. Methods without a board argument read m_CombineBoard and m_CombineColor,
 * which must be set before they are called. The butterfly forms aim at a random board that holds
 * an item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The bursts of the special items and their combinations: each clears the boards its name says.
public class AbilityManager : MonoBehaviour
{
    public static AbilityManager Instance;

    public Board m_CombineBoard;        // where a combination happens
    public ColorType m_CombineColor;    // the colour of the partner item

    void Awake()
    {
        Instance = this;
    }

    void Brust(IEnumerable<Board> boards)
    {
        // Distinct removes repeats, such as the start board and overlapping lines. ToList takes a
        // snapshot, so the loop does not read the source while boards burst.
        foreach (Board bd in boards.Distinct().ToList())
        {
            MatchManager.Instance.BrustBoard(bd);
        }
    }

    List<Board> Line(Board bd, params SQR_DIR[] dirs)
    {
        // The start board comes first, then whatever GetBoardDir returns for each direction, in
        // order.
        List<Board> list = new List<Board> { bd };
        foreach (SQR_DIR dir in dirs)
        {
            list.AddRange(bd.GetBoardDir(dir));
        }
        return list;
    }

    List<Board> SameColor(ColorType color)
    {
        // Boards without an item are skipped.
        return MatchManager.Instance.m_ListBoard.FindAll(bd => bd.m_Item != null && bd.m_Item.m_Color == color);
    }

    // a butterfly flies to a board of its own choosing
    Board ButterflyTarget()
    {
        List<Board> list = MatchManager.Instance.m_ListBoard.FindAll(bd => bd.m_Item != null);
        // Falls back to m_CombineBoard when no board holds an item.
        return list.Count > 0 ? list[UnityEngine.Random.Range(0, list.Count)] : m_CombineBoard;
    }

    // the colour most items on the board have
    ColorType MostColor()
    {
        // Ties go to the colour group met first in board order, because OrderByDescending is
        // stable. With no coloured items, FirstOrDefault gives the enum's default value.
        return MatchManager.Instance.m_ListBoard.Where(bd => bd.m_Item != null && bd.m_Item.m_Color != ColorType.None)
            .GroupBy(bd => bd.m_Item.m_Color).OrderByDescending(g => g.Count()).Select(g => g.Key).FirstOrDefault();
    }

    public void Ability_Cross(Board bd, ColorType color)
    {
        // The four diagonals through bd.
        Brust(Line(bd, SQR_DIR.TOPLEFT, SQR_DIR.TOPRIGHT, SQR_DIR.BOTTOMLEFT, SQR_DIR.BOTTOMRIGHT));
    }

    public void Ability_CrossButterfly()
    {
        Ability_Cross(ButterflyTarget(), m_CombineColor);
    }

    public void Ability_CrossLine()
    {
        // All eight directions from the combination board.
        Brust(Line(m_CombineBoard, SQR_DIR.TOP, SQR_DIR.BOTTOM, SQR_DIR.LEFT, SQR_DIR.RIGHT,
            SQR_DIR.TOPLEFT, SQR_DIR.TOPRIGHT, SQR_DIR.BOTTOMLEFT, SQR_DIR.BOTTOMRIGHT));
    }

    public void Ability_LineX(Board bd, ColorType color)
    {
        Brust(Line(bd, SQR_DIR.LEFT, SQR_DIR.RIGHT));
    }

    public void Ability_LineXButterfly()
    {
        Ability_LineX(ButterflyTarget(), m_CombineColor);
    }

    public void Ability_LineY(Board bd, ColorType color)
    {
        Brust(Line(bd, SQR_DIR.TOP, SQR_DIR.BOTTOM));
    }

    public void Ability_LineYButterfly()
    {
        Ability_LineY(ButterflyTarget(), m_CombineColor);
    }

    public void Ability_LineLine()
    {
        Brust(Line(m_CombineBoard, SQR_DIR.TOP, SQR_DIR.BOTTOM, SQR_DIR.LEFT, SQR_DIR.RIGHT));
    }

    public void Ability_Rainbow(Board bd, Action Complete)
    {
        // Bursts every item of the most common colour, then calls Complete at once.
        Brust(SameColor(MostColor()));
        Complete();
    }

    public void Ability_RainbowButterfly(Board bd)
    {
        // Each item of the partner's colour bursts together with a freshly drawn random target,
        // and targets can repeat.
        foreach (Board target in SameColor(m_CombineColor))
        {
            Brust(new[] { target, ButterflyTarget() });
        }
    }

    // every item of the partner's colour becomes the partner's kind and bursts
    void ChangeAndBrust(Func<ItemType> type)
    {
        // The list is taken before the swap. Each item is then replaced by a new one of the
        // partner's colour and burst. type() runs once per board, so RainbowLine mixes rows (0)
        // and columns (1).
        List<Board> list = SameColor(m_CombineColor);
        foreach (Board bd in list)
        {
            bd.ItemDestroy();
            bd.GenItem(type(), m_CombineColor);
        }
        Brust(list);
    }

    public void Ability_RainbowLine(Board bd)
    {
        ChangeAndBrust(() => UnityEngine.Random.Range(0, 2) == 0 ? ItemType.Line_X : ItemType.Line_Y);
    }

    public void Ability_RainbowCross(Board bd)
    {
        ChangeAndBrust(() => ItemType.Line_C);
    }

    // no bomb item here: each item of the colour bursts with the 3x3 around it
    public void Ability_RainbowBomb(Board bd)
    {
        foreach (Board target in SameColor(m_CombineColor))
        {
            // GetBoardAround(1, true) supplies the neighbours, and the centre is added here.
            // Overlapping 3x3 areas burst once each.
            List<Board> list = target.GetBoardAround(1, true);
            list.Add(target);
            Brust(list);
        }
    }

    public void Ability_RainbowRainbow(Board bd, Action Complete)
    {
        // Every board on the field.
        Brust(MatchManager.Instance.m_ListBoard);
        Complete();
    }

    public void Ability_RainbowNormal(Board bd, Action Complete)
    {
        Brust(SameColor(m_CombineColor));
        Complete();
    }

    // the jelly mon lands: the board and its neighbours within n burst
    public void Ability_JellyMon(Board bd, int n, Action Complete)
    {
        // The centre is added explicitly, after its neighbours within n.
        List<Board> list = bd.GetBoardAround(n, false);
        list.Add(bd);
        Brust(list);
        Complete();
    }
}
