/*
 * Takes each effect from ObjectPool, places and plays it, and a coroutine on this object returns
 * it to the pool after EffectTime (0.5 s). BrustEffect and TimeBombEffect add a particle effect on
 * top of the sprite effect. The particle child is chosen as the colour's value minus one, so a
 * colour of value 3 lights child 2. Effects stay parented here while they play. If this object is
 * deactivated or destroyed first, the coroutine stops and the effect is not returned.
 */
using System.Collections;
using UnityEngine;

// Plays the burst effects on the board (pooled; each goes back to the pool after it has played).
public class EffectManager : MonoBehaviour
{
    public static EffectManager Instance;

    public GameObject PF_LineEffect;
    public GameObject PF_DefaultEffect;
    public GameObject PF_DefaultPiece;
    public GameObject PF_CashItemEffect;

    const float EffectTime = 0.5f;

    void Awake()
    {
        Instance = this;
    }

    public void BrustEffect(Vector3 pos, ColorType color)
    {
        BrustEffet_NotPiece(pos, color);
        ParticleManager piece = ObjectPool.Instance.GetObject<ParticleManager>(PF_DefaultPiece, transform);
        piece.Play(pos, (int)color - 1);
        StartCoroutine(Co_Restore(piece.gameObject));
    }

    public void BrustEffet_NotPiece(Vector3 pos, ColorType color)
    {
        ItemEffect effect = ObjectPool.Instance.GetObject<ItemEffect>(PF_DefaultEffect, transform);
        effect.BrustEffect(pos, color);
        StartCoroutine(Co_Restore(effect.gameObject));
    }

    public void SpiralEffect(Vector3 pos)
    {
        BrustEffet_NotPiece(pos, ColorType.None);
    }

    public void TimeBombEffect(Vector3 pos, ColorType color)
    {
        BrustEffet_NotPiece(pos, color);
        ParticleManager particle = ObjectPool.Instance.GetObject<ParticleManager>(PF_CashItemEffect, transform);
        particle.Play(pos, (int)color - 1);
        StartCoroutine(Co_Restore(particle.gameObject));
    }

    IEnumerator Co_Restore(GameObject obj)
    {
        yield return new WaitForSeconds(EffectTime);
        ObjectPool.Instance.Restore(obj);
    }
}
