// Stand-in for Unity's immediate-mode GUI (engine stand-in; no Unity code): labels and buttons are
// recorded in Host.GuiLog, and a button "is pressed" when the player asked to click its text.
using UnityEngine.Host;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
        public Texture2D background { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyle() { normal = new GUIStyleState(); }

        public GUIStyleState normal { get; set; }
        public int fontSize { get; set; }
    }

    public sealed class GUILayoutOption
    {
        internal GUILayoutOption() { }
    }

    public class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) { GuiLog.Draw("label", text); }

        public static bool Button(Rect position, string text)
        {
            GuiLog.Draw("button", text);
            return Clicked(text);
        }

        internal static bool Clicked(string text)
        {
            if (GuiLog.PendingClick == null || GuiLog.PendingClick != text) return false;
            GuiLog.PendingClick = null;
            return true;
        }
    }

    public class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            GuiLog.Draw("button", text);
            return GUI.Clicked(text);
        }
    }
}
