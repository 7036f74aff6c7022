/*
 * Panel item whose color picks its sprite by the raw enum value, with no minus-one offset and no
 * order recoloring, saved as Panel type.
 */
using UnityEngine;

public class TutorialPanel : TutorialItem
{
    public override ColorType Color
    {
        get
        {
            return m_Color;
        }
        set
        {
            SetColor(value);
            m_Color = value;
        }
    }
    public override void SetColor(ColorType color)
    {
        SetSprite((int)color);
    }
    public override TutorialItemInfo GetInfo()
    {
        var info = base.GetInfo();
        info.Type = TutorialItemType.Panel;
        return info;
    }
}
