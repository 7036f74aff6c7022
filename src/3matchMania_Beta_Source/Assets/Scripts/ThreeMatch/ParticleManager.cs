using System;
using UnityEngine;

// A pooled particle effect in one of the six colours.
public class ParticleManager : MonoBehaviour
{
    public void Play(Vector3 pos, int color, float z = 0f)
    {
        throw new NotImplementedException();
    }

    public void Restore()
    {
        throw new NotImplementedException();
    }
}
