/*
 * Plain colored piece. Its mission kind follows its color, its score can be scaled by the current
 * combo, and its burst only plays an effect and sound before completing. MissionApply skips
 * reporting for colors that have no matching kind.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NormalItem : Item
{
    public override MissionKind GetMissionKind
    {
        get
        {
            // Any color not listed in the switch keeps None, which MissionApply checks to skip the
            // report.
            MissionKind kind = MissionKind.None;
            switch (m_Color)
            {
                case ColorType.ORANGE:
                    kind = MissionKind.Orange;
                    break;
                case ColorType.RED:
                    kind = MissionKind.Red;
                    break;
                case ColorType.YELLOW:
                    kind = MissionKind.Yellow;
                    break;
                case ColorType.PURPLE:
                    kind = MissionKind.Purple;
                    break;
                case ColorType.BLUE:
                    kind = MissionKind.Blue;
                    break;
                case ColorType.GREEN:
                    kind = MissionKind.Green;
                    break;
            }
            return kind;
        }
    }

    public override MissionType GetMissionType
    {
        get
        {
            return MissionType.OrderN;
        }
    }

    public override int GetDestoryScore(bool combo)
    {
        // With scoring on, a combo multiplies DestoryScore by the match manager's ComboCnt (a
        // DestoryScore of 10 with a ComboCnt of 3 gives 30). Without a combo it returns
        // DestoryScore, and with scoring off it returns 0.
        if (m_BrustScore)
            if (combo)
                return m_MatchMgr.ComboCnt * DestoryScore;
            else
                return DestoryScore;
        else
            return 0;
    }


    public override void Brust(System.Action Complete)
    {
        base.Brust(Complete);
        StartCoroutine(CoroutineBrust(Complete));
    }

    public IEnumerator CoroutineBrust(System.Action Complete)
    {
        if (m_BrustEffect)
        {
            EffectManager.Instance.BrustEffect(m_Board.transform.position, m_Color);
        }
        
        if (m_BrustSound)
        {
            Singleton<SoundManager>.Instance.PlayEffect("combo1");
        }

        // Complete runs in the coroutine's first step, right after the effect and sound are
        // started.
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
        // Combining runs no ability of its own and completes immediately.
        Complete();
        yield return null;
    }

    public override bool CheckCombine(ItemType combinetype)
    {
        return base.CheckCombine(combinetype);
    }

    public override void MissionApply()
    {
        if (GetMissionKind != MissionKind.None)
            MissionManager.Instance.MissionApply(gameObject, GetMissionType, GetMissionKind);
    }

    public override void Destroy()
    {
        base.Destroy();
    }
}
