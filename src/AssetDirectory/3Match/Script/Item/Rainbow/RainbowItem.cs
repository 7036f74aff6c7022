/*
 * Rainbow special piece that can combine with nearly every item type and runs a different ability
 * for each partner. Brust and CombineBrust both start the spin effect first, turning the sphere
 * animation on and rotation up to BrustRotateSpeed. A coroutine then runs the ability and turns
 * the sphere animation off, while rotation returns to RotateSpeed only in OnDisable. Depending on
 * the partner, this class calls Complete after a frame or hands it to the ability to call.
 * MissionApply reports Rainbow plus a partner-specific kind.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RainbowItem : Item
{
    public Animator SphereAnimation;
    public Rotate Rotate;
    /// <summary>
    /// Rotation speed while bursting; RotateSpeed is the idle speed that OnDisable restores.
    /// </summary>
    public int BrustRotateSpeed = 720;
    public int RotateSpeed = 60;

    public override MissionKind GetMissionKind
    {
        get
        {
            return MissionKind.Rainbow;
        }
    }

    public override MissionType GetMissionType
    {
        get
        {
            return MissionType.OrderS;
        }
    }

    public override void Init(Board board, ItemType type, ColorType color, int val = 0, bool copy = false)
    {
        base.Init(board, type, color, val, copy);
        // Sprite index 0 is the default look; SetThunder switches to index 1.
        SetSprite(0);
    }

    public void SetThunder()
    {
        SetSprite(1);
    }

    void OnBrustEffect()
    {
        // Both visual parts are null-checked, so a rainbow without a sphere animator or a Rotate
        // still works.
        if (SphereAnimation != null)
        {
            SphereAnimation.SetBool("Play", true);
        }
        
        if(Rotate != null)
        {
            Rotate.Speed = BrustRotateSpeed;
        }
    }

    void offBrustEffect()
    {
        if (SphereAnimation != null)
        {
            SphereAnimation.SetBool("Play", false);
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        if (Rotate != null)
        {
            Rotate.Speed = RotateSpeed;
        }
    }

    public override void Brust(System.Action Complete)
    {
        base.Brust(Complete);
        OnBrustEffect();
        StartCoroutine(CoroutineBrust(Complete));
    }

    public IEnumerator CoroutineBrust(System.Action Complete)
    {
        // Ability_Rainbow receives Complete and decides when completion fires; the sphere
        // animation is switched off in the same step, right after the ability starts.
        m_AbilityMgr.Ability_Rainbow(m_Board, Complete);
        offBrustEffect();
        yield return null;
    }

    public override void CombineBrust(ItemType combinetype, System.Action Complete)
    {
        base.CombineBrust(combinetype, Complete);
        OnBrustEffect();
        StartCoroutine(CoroutineCombineBrust(combinetype, Complete));
    }

    public IEnumerator CoroutineCombineBrust(ItemType combinetype, System.Action Complete)
    {
        switch (combinetype)
        {
            case ItemType.Butterfly:
                m_AbilityMgr.Ability_RainbowButterfly(m_Board);
                // Butterfly, line, cross and bomb partners call Complete here, one frame after
                // their ability starts.
                yield return new WaitForSeconds(0f);
                Complete();
                
                break;
            case ItemType.Line_X:
            case ItemType.Line_Y:
                m_AbilityMgr.Ability_RainbowLine(m_Board);
                yield return new WaitForSeconds(0f);
                Complete();
                break;
            case ItemType.Line_C:
                m_AbilityMgr.Ability_RainbowCross(m_Board);
                yield return new WaitForSeconds(0f);
                Complete();
                break;
            case ItemType.Bomb:
                m_AbilityMgr.Ability_RainbowBomb(m_Board);
                yield return new WaitForSeconds(0f);
                Complete();
                break;
            case ItemType.Rainbow:
                // Ability_RainbowRainbow calls Complete through its callback, and offBrustEffect
                // runs without waiting for it.
                m_AbilityMgr.Ability_RainbowRainbow(m_Board, () => { Complete(); });
                break;
            case ItemType.Normal:
            case ItemType.Mystery:
            case ItemType.Chameleon:
            case ItemType.JellyMon:
            case ItemType.JellyBear:
            case ItemType.TimeBomb:
            case ItemType.Key:
                // For plain and the other listed pieces, Complete goes to the ability, and the
                // sphere animation stays on for 1 second before being switched off.
                m_AbilityMgr.Ability_RainbowNormal(m_Board, Complete);
                yield return new WaitForSeconds(1.0f);
                break;
            default:
                // Unlisted partners complete immediately with no ability; CheckCombine rejects
                // them before this point.
                Complete();
                break;
        }
        offBrustEffect();
    }

    public override bool CheckCombine(ItemType combinetype)
    {
        // The base result is ignored; the 13 accepted types are the same ones
        // CoroutineCombineBrust handles.
        base.CheckCombine(combinetype);
        bool result = true;
        switch (combinetype)
        {
            case ItemType.Normal:
            case ItemType.Butterfly:
            case ItemType.Line_X:
            case ItemType.Line_Y:
            case ItemType.Line_C:
            case ItemType.Bomb:
            case ItemType.Rainbow:
            case ItemType.Mystery:
            case ItemType.Chameleon:
            case ItemType.JellyMon:
            case ItemType.JellyBear:
            case ItemType.TimeBomb:
            case ItemType.Key:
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

        // Butterfly and plain-piece partners add no extra mission kind.
        switch (m_Conbinetype)
        {
            case ItemType.Line_X:
            case ItemType.Line_Y:
                MissionManager.Instance.MissionApply(gameObject, MissionType.OrderS, MissionKind.Rainbow_Line);
                break;
            case ItemType.Line_C:
                MissionManager.Instance.MissionApply(gameObject, MissionType.OrderS, MissionKind.Rainbow_Cross);
                break;
            case ItemType.Bomb:
                MissionManager.Instance.MissionApply(gameObject, MissionType.OrderS, MissionKind.Rainbow_Bomb);
                break;
            case ItemType.Rainbow:
                MissionManager.Instance.MissionApply(gameObject, MissionType.OrderS, MissionKind.Rainbow_Rainbow);
                break;
        }
    }
}
