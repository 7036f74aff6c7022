/*
 * Key piece that, when burst, can play the standard burst effect and sound, then notifies every
 * bottle panel on the board before completing. The static m_Count tracks how many key items are
 * currently enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KeyItem : Item {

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
            EffectManager.Instance.BrustEffect(m_Board.transform.position, m_Color);
        }

        if (m_BrustSound)
        {
            Singleton<SoundManager>.Instance.PlayEffect("combo1");
        }

        BottleBrust();

        // Complete is called in the coroutine's first step, after the bottles have been notified.
        Complete();
        yield return null;
    }

	public void BottleBrust()
    {
        var bottleList = Board.m_ListBottlePanel;
        // Iterating from the end means a panel that removes itself from the list during
        // BottleBrust does not shift the entries still to be visited.
        for (int i = bottleList.Count - 1; i >= 0; --i)
        {
            bottleList[i].BottleBrust(this);
        }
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
