using System;
using UnityEngine;

// Plays the burst effects on the board.
public class EffectManager : MonoBehaviour
{
    public static EffectManager Instance;

    public GameObject PF_LineEffect;
    public GameObject PF_DefaultEffect;
    public GameObject PF_DefaultPiece;
    public GameObject PF_CashItemEffect;

    void Awake()
    {
        Instance = this;
    }

    public void BrustEffect(Vector3 pos, ColorType color)
    {
        throw new NotImplementedException();
    }

    public void BrustEffet_NotPiece(Vector3 pos, ColorType color)
    {
        throw new NotImplementedException();
    }

    public void SpiralEffect(Vector3 pos)
    {
        throw new NotImplementedException();
    }

    public void TimeBombEffect(Vector3 pos, ColorType color)
    {
        throw new NotImplementedException();
    }
}
