/*
 * Mystery piece whose burst can show an effect and play the combo sound, then completes at once.
 * Combining adds nothing beyond the base handling and completes immediately. Partner acceptance is
 * left to the base class, and the static m_Count tracks enabled instances.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MysteryItem : Item
{

    /// <summary>
    /// Incremented in OnEnable and decremented in OnDisable, so it counts enabled MysteryItem
    /// objects.
    /// </summary>
    public static int m_Count = 0;

    public override void Brust(System.Action Complete)
    {
        base.Brust(Complete);
        StartCoroutine(CoroutineBrust(Complete));
    }

    public IEnumerator CoroutineBrust(System.Action Complete)
    {
        if (m_BrustEffect)
        {
            // Uses BrustEffet_NotPiece rather than the BrustEffect used by the normal and key
            // pieces.
            EffectManager.Instance.BrustEffet_NotPiece(m_Board.transform.position, m_Color);
        }

        if (m_BrustSound)
        {
            Singleton<SoundManager>.Instance.PlayEffect("combo1");
        }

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
        // No ability runs for a combine; Complete fires in the coroutine's first step.
        Complete();
        yield return null;
    }

    public override bool CheckCombine(ItemType combinetype)
    {
        return base.CheckCombine(combinetype);
    }

    void OnEnable()
    {
        m_Count += 1;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        m_Count -= 1;
    }
}
