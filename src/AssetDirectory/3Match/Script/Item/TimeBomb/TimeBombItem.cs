/*
 * Countdown piece: the counter is stored in the base m_Value and shown on m_TextMesh, and each
 * SwitchingApply event from MatchManager lowers it by one while the bomb is enabled. At 5 or below
 * it shows BurstEffect and, except on the first value set after Init, pulses and plays a ticking
 * sound. Bursting plays its effect and sound and completes at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using TMPro;

public class TimeBombItem : Item
{
    public TextMeshPro m_TextMesh;
    public GameObject BurstEffect;

    public static int m_Count = 0;

    public override MissionKind GetMissionKind
    {
        get
        {
            return MissionKind.TimeBomb;
        }
    }

    public override MissionType GetMissionType
    {
        get
        {
            return MissionType.OrderS;
        }
    }

    /// <summary>
    /// Suppresses the pulse and sound for the first value set after Init, so a bomb placed at 5 or
    /// below shows the effect quietly.
    /// </summary>
    private bool firstset = true;
    public int m_TimeBombCnt
    {
        get { return m_Value; }
        set
        {
            m_Value = value;
            m_TextMesh.text = m_Value.ToString();
            // Going from 6 to 5 on a switch enables the effect, scales to 1.5 and back over two
            // 0.3 s yoyo loops, and plays the tick.
            if (m_Value <= 5)
            {
                BurstEffect.SetActive(true);
                if (!firstset)
                {
                    transform.DOScale(1.5f, 0.3f).SetLoops(2, LoopType.Yoyo);
                    Singleton<SoundManager>.Instance.PlayEffect("timebomb_ticking");
                }
                    
            }
            if(firstset)
            {
                firstset = false;
            }

        }
    }

    public override void Init(Board board, ItemType type, ColorType color, int val = 0, bool copy = false)
    {
        base.Init(board, type, color, val);
        // Reset before the count is assigned, so the initial value never animates, even on a
        // reused object.
        firstset = true;
        // A copy keeps the passed value; a new bomb starts from the stage's TimeBomb_FirstCount.
        if (!copy)
            m_TimeBombCnt = m_MatchMgr.m_CSD.TimeBomb_FirstCount;
        else
        {
            m_TimeBombCnt = val;
        }
    }

    public override void Brust(System.Action Complete)
    {
        base.Brust(Complete);
        StartCoroutine(CoroutineBrust(Complete));
    }

    public IEnumerator CoroutineBrust(System.Action Complete)
    {
        EffectManager.Instance.TimeBombEffect(m_Board.transform.position, m_Color);
        Singleton<SoundManager>.Instance.PlayEffect("timebomb_destroy");
        Complete();
        yield return null;
    }

    void OnEnable()
    {
        m_Count += 1;
        // Subscribed only while enabled and removed in OnDisable, so disabled bombs do not count
        // down.
        MatchManager.SwitchingApply += SwitchingApply;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        m_Count -= 1;
        MatchManager.SwitchingApply -= SwitchingApply;
        // Hiding the effect on disable means a reused bomb starts without it until its count
        // reaches 5 or below again.
        BurstEffect.SetActive(false);
    }

    public void SwitchingApply()
    {
        m_TimeBombCnt -= 1;
    }

    public override void MissionApply()
    {
        MissionManager.Instance.MissionApply(gameObject, GetMissionType, GetMissionKind);
    }
}
