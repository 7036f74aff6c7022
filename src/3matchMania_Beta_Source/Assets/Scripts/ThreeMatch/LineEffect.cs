using System;
using UnityEngine;

// A pooled line burst effect (rows, columns, diagonals).
public class LineEffect : MonoBehaviour
{
    public void LineXEffect(Vector3 pos, ColorType color)
    {
        throw new NotImplementedException();
    }

    public void LineYEffect(Vector3 pos, ColorType color)
    {
        throw new NotImplementedException();
    }

    public void LineCEffect(Vector3 pos, ColorType color, bool flag)
    {
        throw new NotImplementedException();
    }

    public void CombineBrust_Sprite1(Vector3 pos, ColorType color, bool cross)
    {
        throw new NotImplementedException();
    }

    public void CombineBrust_Sprite2(Vector3 pos, ColorType color, bool cross)
    {
        throw new NotImplementedException();
    }

    public void LineShotBigEffect(Vector3 pos, ColorType color, LineType type)
    {
        throw new NotImplementedException();
    }

    public void Restore()
    {
        throw new NotImplementedException();
    }
}
