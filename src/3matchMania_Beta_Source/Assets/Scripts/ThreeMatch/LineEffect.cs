/*
 * Places a pooled line effect and turns on the one child that matches the call. It records the
 * colour, and for the big shot the line type, in public fields. The show calls only turn children
 * on; the one exception is CombineBrust_Sprite2, which hides sprite 1. Restore hides all six
 * children before returning the object to ObjectPool, so a reused effect starts blank.
 */
using UnityEngine;

// A pooled line burst effect (rows, columns, diagonals): one child object a line kind.
public class LineEffect : MonoBehaviour
{
    public GameObject m_LineX;
    public GameObject m_LineY;
    public GameObject m_LineC;
    public GameObject m_CombineSprite1;
    public GameObject m_CombineSprite2;
    public GameObject m_BigShot;

    public ColorType m_Color;
    public LineType m_LineType;

    void Show(GameObject part, Vector3 pos, ColorType color)
    {
        transform.position = pos;
        m_Color = color;
        part.SetActive(true);
    }

    public void LineXEffect(Vector3 pos, ColorType color)
    {
        Show(m_LineX, pos, color);
    }

    public void LineYEffect(Vector3 pos, ColorType color)
    {
        Show(m_LineY, pos, color);
    }

    public void LineCEffect(Vector3 pos, ColorType color, bool flag)
    {
        Show(m_LineC, pos, color);
    }

    public void CombineBrust_Sprite1(Vector3 pos, ColorType color, bool cross)
    {
        Show(m_CombineSprite1, pos, color);
    }

    public void CombineBrust_Sprite2(Vector3 pos, ColorType color, bool cross)
    {
        // Sprite 2 replaces sprite 1 within the same effect.
        m_CombineSprite1.SetActive(false);
        Show(m_CombineSprite2, pos, color);
    }

    public void LineShotBigEffect(Vector3 pos, ColorType color, LineType type)
    {
        m_LineType = type;
        Show(m_BigShot, pos, color);
    }

    public void Restore()
    {
        foreach (GameObject part in new[] { m_LineX, m_LineY, m_LineC, m_CombineSprite1, m_CombineSprite2, m_BigShot })
        {
            part.SetActive(false);
        }
        ObjectPool.Instance.Restore(gameObject);
    }
}
