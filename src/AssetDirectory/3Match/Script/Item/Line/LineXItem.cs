/*
 * Line piece whose solo burst runs Ability_LineX on its own cell and color, and which combines
 * with a butterfly or an X or Y line piece. CheckCombine limits partners to those three types, and
 * CombineBrust runs the butterfly or line-line ability for the chosen one. MissionApply reports
 * the base Line kind, plus Line_Line when the partner was another X or Y line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LineXItem : Item {
    public override MissionKind GetMissionKind
    {
        get
        {
            return MissionKind.Line;
        }
    }

    public override MissionType GetMissionType
    {
        get
        {
            return MissionType.OrderS;
        }
    }

    public override void Brust(System.Action Complete)
    {
        base.Brust(Complete);
        StartCoroutine(CoroutineBrust(Complete));
    }

    public IEnumerator CoroutineBrust(System.Action Complete)
    {
        m_AbilityMgr.Ability_LineX(m_Board, m_Color);
        // Complete fires in the coroutine's first step, right after the ability starts.
        Complete();
        yield return null;
    }

    public override void CombineBrust(ItemType combinetype, System.Action Complete)
    {
        base.CombineBrust(combinetype, Complete);

        StartCoroutine(CoroutineCombineBrust(combinetype, Complete));
    }

    public IEnumerator CoroutineCombineBrust(ItemType combinetype, System.Action Complete)
    {
        switch (combinetype)
        {
            case ItemType.Butterfly:
                m_AbilityMgr.Ability_LineXButterfly();
                break;
            case ItemType.Line_X:
            case ItemType.Line_Y:
                m_AbilityMgr.Ability_LineLine();
                // Line partners complete one frame later; butterfly partners complete without the
                // wait.
                yield return new WaitForSeconds(0f);
                break;
        }

        Complete();
        yield return null;
    }

    public override bool CheckCombine(ItemType combinetype)
    {
        // The base result is ignored; Line_C and every other type not listed return false here.
        base.CheckCombine(combinetype);
        bool result = true;
        switch (combinetype)
        {
            case ItemType.Butterfly:
            case ItemType.Line_X:
            case ItemType.Line_Y:
                break;
            default:
                result = false;
                break;
        }
        return result;
    }

    public override void MissionApply()
    {
        MissionManager.Instance.MissionApply(gameObject, GetMissionType, GetMissionKind);

        // Only X or Y line partners add the extra Line_Line report; a butterfly partner adds
        // nothing.
        switch (m_Conbinetype)
        {
            case ItemType.Line_Y:
            case ItemType.Line_X:
                MissionManager.Instance.MissionApply(gameObject, MissionType.OrderS, MissionKind.Line_Line);
                break;
        }
    }
}
