// Stand-in for NGUI's widgets (UIRect, UIWidget, UILabel, UISprite, UIPanel) and fonts (UIFont): they hold what a renderer would draw.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
}

public class UIWidget : UIRect
{
}

public class UILabel : UIWidget
{
    public string text { get; set; } = "";
    public UIFont bitmapFont;
}

// a bitmap font asset; no glyphs here
public class UIFont : MonoBehaviour
{
}

public abstract class UIBasicSprite : UIWidget
{
    float m_FillAmount = 1f;

    public float fillAmount
    {
        get { return m_FillAmount; }
        set { m_FillAmount = Mathf.Clamp01(value); }
    }
}

public class UISprite : UIBasicSprite
{
    public string spriteName { get; set; }
}

public class UIPanel : UIRect
{
}
