using System;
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
        get { throw new NotImplementedException(); }
    }

    public virtual MissionType GetMissionType
    {
        get { throw new NotImplementedException(); }
    }

    public virtual void Awake()
    {
        throw new NotImplementedException();
    }

    protected virtual void OnDisable()
    {
        throw new NotImplementedException();
    }

    public virtual void Init(Board board, ItemType type, ColorType color, int val = 0, bool copy = false)
    {
        throw new NotImplementedException();
    }

    public virtual void Brust(Action Complete)
    {
        throw new NotImplementedException();
    }

    public virtual void CombineBrust(ItemType combinetype, Action Complete)
    {
        throw new NotImplementedException();
    }

    public virtual bool CheckCombine(ItemType combinetype)
    {
        throw new NotImplementedException();
    }

    public virtual void SetSprite(int index)
    {
        throw new NotImplementedException();
    }

    public void SetColor(ColorType color)
    {
        throw new NotImplementedException();
    }

    public ColorType GetColorRandom()
    {
        throw new NotImplementedException();
    }

    public virtual void OnMouseUp()
    {
        throw new NotImplementedException();
    }

    public virtual void MissionApply()
    {
        throw new NotImplementedException();
    }

    public virtual int GetDestoryScore(bool combo)
    {
        throw new NotImplementedException();
    }

    public virtual void Destroy()
    {
        throw new NotImplementedException();
    }
}
