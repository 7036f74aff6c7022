/*
 * Base for the pieces on the board. Init links the item and its Board to each other, places it at
 * the board's centre, resets the combine type and burst flags, and sets the colour sprite.
 * Subclasses override Brust, CombineBrust, CheckCombine and the mission properties. The base
 * versions do nothing, record the combine type, refuse every combination and report no mission.
 * Touches go to MatchManager, and Destroy clears the board's link only while it still points to
 * this item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Base of every piece on the board.
public class Item : MonoBehaviour
{
    public static bool SwitchingTouch;

    public Board m_Board;
    public ColorType m_Color;
    public ItemType m_ItemType;
    public ItemType m_Conbinetype;
    public int m_Value;
    public SpriteRenderer m_SpriteRender;
    public List<Sprite> m_ListSprite = new List<Sprite>();     // one a colour (or a look)

    public MatchManager m_MatchMgr;
    public UI_ThreeMatch m_UIMgr;
    public AbilityManager m_AbilityMgr;

    public bool m_BrustEffect;
    public bool m_BrustSound;
    public bool m_BrustScore;
    public bool m_Brust;
    public bool ArountBrust;
    public int DestoryScore;

    public virtual MissionKind GetMissionKind
    {
        get { return MissionKind.None; }
    }

    public virtual MissionType GetMissionType
    {
        get { return MissionType.OrderN; }
    }

    public virtual void Awake()
    {
        // The manager singletons are cached here. If an item wakes before a manager's Awake has
        // set Instance, that field stays null.
        m_MatchMgr = MatchManager.Instance;
        m_UIMgr = UI_ThreeMatch.Instance;
        m_AbilityMgr = AbilityManager.Instance;
        if (m_SpriteRender == null)
        {
            m_SpriteRender = GetComponent<SpriteRenderer>();
        }
    }

    protected virtual void OnDisable()
    {
        // Cleared on disable, so a combination does not carry over to the item's next use.
        m_Conbinetype = ItemType.None;
    }

    public virtual void Init(Board board, ItemType type, ColorType color, int val = 0, bool copy = false)
    {
        m_Board = board;
        board.m_Item = this;
        m_ItemType = type;
        m_Value = val;
        m_Conbinetype = ItemType.None;
        // Each placed item bursts with effect, sound and score. m_Brust and ArountBrust keep their
        // earlier values.
        m_BrustEffect = m_BrustSound = m_BrustScore = true;
        transform.parent = board.transform;
        transform.localPosition = Vector3.zero;
        SetColor(color);
    }

    // the item has left its board: what it does on the way out
    public virtual void Brust(Action Complete)
    {
    }

    public virtual void CombineBrust(ItemType combinetype, Action Complete)
    {
        m_Conbinetype = combinetype;
    }

    public virtual bool CheckCombine(ItemType combinetype)
    {
        return false;
    }

    public virtual void SetSprite(int index)
    {
        // An out-of-range index leaves the current sprite unchanged.
        if (m_SpriteRender != null && index >= 0 && index < m_ListSprite.Count)
        {
            m_SpriteRender.sprite = m_ListSprite[index];
        }
    }

    public void SetColor(ColorType color)
    {
        m_Color = color;
        // The sprite index is the colour's value minus one; None keeps the current sprite.
        if (color != ColorType.None)
        {
            SetSprite((int)color - 1);
        }
    }

    public ColorType GetColorRandom()
    {
        return m_MatchMgr.RandomColor();
    }

    // a touch: select, switch, or the jelly mon's target
    public virtual void OnMouseUp()
    {
        m_MatchMgr.TouchItem(this);
    }

    public virtual void MissionApply()
    {
        // Items whose kind is None, as in the base class, count toward no mission.
        if (GetMissionKind != MissionKind.None)
        {
            MissionManager.Instance.MissionApply(gameObject, GetMissionType, GetMissionKind);
        }
    }

    public virtual int GetDestoryScore(bool combo)
    {
        // Gives 0 when scoring is switched off, otherwise DestoryScore.
        return m_BrustScore ? DestoryScore : 0;
    }

    public virtual void Destroy()
    {
        // The board is cleared only if it still holds this item, so a board that already has a new
        // item keeps it.
        if (m_Board != null && m_Board.m_Item == this)
        {
            m_Board.m_Item = null;
        }
        // Deactivated first so the item vanishes at once, because Unity's Destroy takes effect
        // only at the end of the frame.
        gameObject.SetActive(false);
        UnityEngine.Object.Destroy(gameObject);
    }
}
