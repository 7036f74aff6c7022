/*
 * Moves a pooled effect, picks m_Sprites[colour value minus one] and shows it. None, or a colour
 * past the array, keeps the sprite from the effect's last use.
 */
using UnityEngine;

// A pooled burst effect of one item.
public class ItemEffect : MonoBehaviour
{
    public SpriteRenderer m_SpriteRender;
    public Sprite[] m_Sprites;

    public void BrustEffect(Vector3 pos, ColorType color)
    {
        transform.position = pos;
        if (m_SpriteRender != null && color != ColorType.None && (int)color - 1 < m_Sprites.Length)
        {
            m_SpriteRender.sprite = m_Sprites[(int)color - 1];
        }
        gameObject.SetActive(true);
    }

    public void Restore()
    {
        ObjectPool.Instance.Restore(gameObject);
    }
}
