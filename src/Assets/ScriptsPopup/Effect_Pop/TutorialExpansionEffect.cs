/*
 * Plays a tutorial effect at a position using pooled objects parented under this transform. It
 * plays a burst with pieces, a bomb item particle, or a line effect chosen by Type and isBig, and
 * ResetOrder returns the pooled effects and stops any pending timed steps.
 */
using UnityEngine;
using System.Collections;

public class TutorialExpansionEffect : MonoBehaviour
{
    private LineEffect m_LineEffect;
    private ItemEffect m_ItemEffect;
    private ParticleManager m_ParticleManager;

    public bool isNormal = false;
    public bool isBombItem = false;

    public LineType Type;
    public bool isBig = true;

    /// <summary>
    /// isNormal is checked before isBombItem, so the line effects run only when both are false.
    /// </summary>
    public void Play(Vector3 position, int color)
    {
        if (isNormal)
        {
            BrustEffect(position, (ColorType)color);
        }
        else if (isBombItem)  //폭탄2 - 조각  이펙트
        {
            BombItem(position);
        }
        else
        {
            // The pooled line effect is fetched before moving this transform, and the line calls
            // read transform.position after the move.
            m_LineEffect = ObjectPool.Instance.GetObject<LineEffect>(EffectManager.Instance.PF_LineEffect, this.transform);

            transform.position = position;

            switch (Type)
            {
                case LineType.LineX:
                    if (isBig)
                    {
                        StartCoroutine(BigLineEffect((ColorType)color));
                    }
                    else
                    {
                        m_LineEffect.LineXEffect(transform.position, (ColorType)color);
                    }
                    break;
                case LineType.LineY:
                    if (isBig)
                    {
                        StartCoroutine(BigLineEffect((ColorType)color));
                    }
                    else
                    {
                        m_LineEffect.LineYEffect(transform.position, (ColorType)color);
                    }
                    break;
                // Both diagonal types play the same cross effect.
                case LineType.CrossLT:
                case LineType.CrossRT:
                    if (isBig)
                    {
                        StartCoroutine(BigLineEffect((ColorType)color, true));
                    }
                    else
                    {
                        m_LineEffect.LineCEffect(transform.position, (ColorType)color, false);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Plays the first burst sprite, and after 1.04 seconds fires a vertical (or left cross) big
    /// shot with the second burst. After another 1.15 seconds it fires a horizontal (or right
    /// cross) shot, so big LineX and LineY play the same sequence.
    /// </summary>
    IEnumerator BigLineEffect(ColorType color,bool cross = false)
    {
        m_LineEffect.CombineBrust_Sprite1(this.transform.position, color ,cross);

        yield return new WaitForSeconds(1.04f);

        m_LineEffect.LineShotBigEffect(this.transform.position, color, (cross ? LineType.CrossLT : LineType.LineY));
        m_LineEffect.CombineBrust_Sprite2(this.transform.position, color, cross);

        yield return new WaitForSeconds(1.15f);

        m_LineEffect.LineShotBigEffect(this.transform.position, color,(cross ? LineType.CrossRT : LineType.LineX));

    }


    /// <summary>
    /// Returns each pooled effect that was fetched and stops coroutines so no delayed big shot
    /// fires after the reset.
    /// </summary>
    public void ResetOrder()
    {
        if (m_LineEffect != null)
        {
            m_LineEffect.Restore();
        }

        if (m_ItemEffect != null)
        {
            m_ItemEffect.Restore();
        }

        if (m_ParticleManager != null)
        {
            m_ParticleManager.Restore();
        }

        StopAllCoroutines();
    }
    //-----------------programmer define------------------
    public void BrustEffect(Vector3 pos, ColorType color)
    {
        m_ItemEffect = ObjectPool.Instance.GetObject<ItemEffect>(EffectManager.Instance.PF_DefaultEffect, this.transform);
        m_ItemEffect.BrustEffect(pos, color);

        m_ParticleManager = ObjectPool.Instance.GetObject<ParticleManager>(EffectManager.Instance.PF_DefaultPiece, this.transform);
        // The particle index is the color value minus one. For example, a color value of 3 passes
        // 2.
        m_ParticleManager.Play(pos, (int)color - 1, -2.0f);
    }
    public void BombItem(Vector3 pos)
    {
        m_ParticleManager = ObjectPool.Instance.GetObject<ParticleManager>(EffectManager.Instance.PF_CashItemEffect, this.transform);
        m_ParticleManager.Play(pos, (int)ColorType.none, -2.0f);
    }
}
