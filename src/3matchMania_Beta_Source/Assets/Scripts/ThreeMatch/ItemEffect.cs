using System;
using UnityEngine;

// A pooled burst effect of one item.
public class ItemEffect : MonoBehaviour
{
    public void BrustEffect(Vector3 pos, ColorType color)
    {
        throw new NotImplementedException();
    }

    public void Restore()
    {
        throw new NotImplementedException();
    }
}
