// Stand-in for Unity's immediate-mode GUI and Input: labels and buttons are logged, clicks and keys come from Engine.Click/PressKey.

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Mouse0 = 323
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
        public GUIStyle label { get; set; } = new GUIStyle();
    }

    public class GUI
    {
        private static GUISkin s_Skin;

        public static GUISkin skin
        {
            get
            {
                if (s_Skin == null)
                    s_Skin = ScriptableObject.CreateInstance<GUISkin>();
                return s_Skin;
            }
            set { s_Skin = value; }
        }

        public static void Label(Rect position, string text)
        {
            Engine.GuiLog.Add(text);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Label(position, text);
        }

        // true in the frame after Engine.Click(text)
        public static bool Button(Rect position, string text)
        {
            Engine.GuiLog.Add(text);
            return Engine.s_Clicks.Contains(text);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Button(position, text);
        }
    }

    public sealed class Input
    {
        public static Vector3 mousePosition { get { return Vector3.zero; } }

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.s_Keys.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return Engine.s_Keys.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return false;
        }
    }
}
