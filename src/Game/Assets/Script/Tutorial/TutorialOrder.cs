/*
 * One timed step of a tutorial, attached to an item. Play waits a frame, optionally shows a pooled
 * effect and waits Time scaled by the manager's speed. It then starts the linked NextOrder and,
 * unless isNotUseOrder is set, tells the TutorialManager to advance to Order + 1. GetOrderInfo and
 * Init convert to and from TutorialOrderInfo, and FindNextOrder restores NextOrder afterwards from
 * the saved ID.
 */
using DG.Tweening;
using System.Collections;

using System.Collections.Generic;
using UnityEngine;

public class TutorialOrder : MonoBehaviour
{
    [HideInInspector]
    public int ID = 0;
    [Range(0,100)]
    public int Order = 0;
    [HideInInspector]
    public int ParticleIndex = 0;
    public TutorialOrder NextOrder;
    public bool isNotUseOrder = false;
    [Range(0.1f, 100)]
    public float Time = 1;
    [HideInInspector]
    public ColorType  Color     = ColorType.RED;
    [HideInInspector]
    public int   NextOrderID = -1;

    private GameObject particle;
    private TutorialExpansionEffect m_TutorialLine;

    //--------------------------------------------------------------------------|
    public virtual void ResetOrder()
    {
        // Returns any effect still in use, resets a line effect and follows the NextOrder chain,
        // so every linked order is reset and reactivated as well.
        if (particle != null)
        {
            ObjectPool.Instance.Restore(particle);
        }
        if (m_TutorialLine != null)
        {
            m_TutorialLine.ResetOrder();
        }
        if (NextOrder != null)
        {
            NextOrder.ResetOrder();
        }
        gameObject.SetActive(true);
    }
    //--------------------------------------------------------------------------|

    public virtual void Play()
    {
        StartCoroutine(Actor());
    }
    //--------------------------------------------------------------------------|

    public virtual IEnumerator Actor()
    {
        yield return null;

        // ParticleIndex 0 means no effect; 1 selects the manager's first particle prefab.
        if (ParticleIndex > 0)
        {
            particle = ObjectPool.Instance.GetObject(TutorialManager.Instance.Particles[ParticleIndex - 1], transform);
            particle.SetActive(true);
            var particleManager = particle.GetComponent<ParticleManager>();
            var spriteAnimation = particle.GetComponent<UI2DSpriteAnimation>();
            m_TutorialLine = particle.GetComponent<TutorialExpansionEffect>();
            if (particleManager != null)
            { 
                // The particle manager gets the color value minus one, while the line effect below
                // gets it unchanged.
                particleManager.Play(transform.position, (int)Color - 1);
            }
            else if (spriteAnimation != null)
            {
                spriteAnimation.transform.localPosition = Vector3.zero;
                spriteAnimation.Play();
            }
            else if (m_TutorialLine != null)
            {
                m_TutorialLine.Play(transform.position, (int)Color);
            }
        }
        // For example, Time 2 at PlayTimeSpeed 0.5 waits 1 second.
        yield return new WaitForSeconds(GetTime());
        if (NextOrder != null)
        {
            // The next order starts before this one returns its effect to the pool and before the
            // manager advances.
            NextOrder.Play();
        }
        if (particle != null)
        {
            ObjectPool.Instance.Restore(particle);
            particle = null;
        }
        if (!isNotUseOrder)
            TutorialManager.Instance.NextActor(Order + 1);
    }
    //--------------------------------------------------------------------------|
    public virtual TutorialOrderInfo GetOrderInfo()
    {
        TutorialOrderInfo info  = new TutorialOrderInfo();
        info.Order              = Order;
        info.Time               = Time;
        info.Color              = Color;
        info.ID                 = ID;
        // The full type name, which TutorialItem.Init passes to System.Type.GetType to recreate
        // this order.
        info.Type               = GetType().ToString();
        info.ParticleIndex      = ParticleIndex;

        info.isNotUseOrder = isNotUseOrder;
        if (NextOrder != null)
        {
            // Stays -1 when there is no linked order.
            info.NextOrderID   =  NextOrder.ID;
        }
        return info;
    }
    //--------------------------------------------------------------------------|
    public virtual void Init(TutorialOrderInfo info)
    {
        Order       = info.Order;
        Time        = info.Time;
        Color       = info.Color;
        ID          = info.ID;
        // Only the ID is restored here; NextOrder stays unset until FindNextOrder runs.
        NextOrderID = info.NextOrderID;
        ParticleIndex = info.ParticleIndex;
        isNotUseOrder = info.isNotUseOrder;
    }
    //--------------------------------------------------------------------------|
    public virtual void FindNextOrder()
    {
        NextOrder = TutorialManager.Instance.FindIDToOrder(NextOrderID);
    }
    //--------------------------------------------------------------------------|

    protected float GetTime()
    {
        return Time * TutorialManager.Instance.PlayTimeSpeed;
    }
}
