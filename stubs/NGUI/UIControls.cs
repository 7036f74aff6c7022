// Stand-in for NGUI's layout and input controls (UIRoot, UIAnchor, UIInput, UIProgressBar, UITextList), run headless.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public bool fitWidth;
    public bool fitHeight;
}

public class UIAnchor : MonoBehaviour
{
    /// <summary>
    /// Unlike NGUI's UIAnchor, nothing here moves by relativeOffset.
    /// </summary>
    public Vector2 relativeOffset;
}

public class UIInput : MonoBehaviour
{
    public string value { get; set; } = "";
}

public class UIProgressBar : MonoBehaviour
{
    float m_Value;

    public float value
    {
        get { return m_Value; }
        set { m_Value = Mathf.Clamp01(value); }
    }
}

// Lines of text shown in textLabel; the oldest drop out past ParagraphHistory.
public class UITextList : MonoBehaviour
{
    public UILabel textLabel;
    public UIProgressBar scrollBar;
    const int ParagraphHistory = 100;

    List<string> m_Paragraphs = new List<string>();

    public void Add(string text)
    {
        m_Paragraphs.Add(text);
        while (m_Paragraphs.Count > ParagraphHistory)
        {
            m_Paragraphs.RemoveAt(0);
        }
        if (textLabel != null)
        {
            textLabel.text = string.Join("\n", m_Paragraphs);
        }
    }
}
