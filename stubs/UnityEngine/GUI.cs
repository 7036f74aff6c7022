// Stand-in for Unity's immediate-mode GUI and Input: labels and buttons are logged, clicks and keys come from Engine.Click/PressKey.

namespace UnityEngine
{
    public enum TextAnchor
    {
        MiddleLeft = 3,
        MiddleCenter = 4
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public sealed class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public sealed class GUIStyle
    {
        public GUIStyle()
        {
            normal = new GUIStyleState();
        }

        public GUIStyle(GUIStyle other)
        {
            alignment = other.alignment;
            normal = new GUIStyleState { textColor = other.normal.textColor };
            wordWrap = other.wordWrap;
            fontSize = other.fontSize;
        }

        public TextAnchor alignment { get; set; }
        public GUIStyleState normal { get; set; }
        public bool wordWrap { get; set; }
        public int fontSize { get; set; }
    }

    public sealed class GUISkin : ScriptableObject
    {
        public GUIStyle button { get; set; } = new GUIStyle { alignment = TextAnchor.MiddleCenter };
    }

    public class GUI
    {
        private static GUISkin s_Skin;

        public static GUISkin skin
        {
            get
            {
                if (s_Skin == null)
                    s_Skin = (GUISkin)ScriptableObject.CreateInstance(typeof(GUISkin));
                return s_Skin;
            }
            set { s_Skin = value; }
        }

        /// <summary>
        /// Position and style are ignored and nothing is drawn here; the text only goes to
        /// Engine.GuiLog, where Unity would draw the label.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style)
        {
            Engine.GuiLog.Add(text);
        }

        // true in the frame after Engine.Click(text)
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Engine.GuiLog.Add(text);
            return Engine.s_Clicks.Contains(text);
        }
    }

    public sealed class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.s_Keys.Contains(key);
        }
    }
}
