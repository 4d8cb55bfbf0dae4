// Stand-in for the Unity engine: IMGUI drawn as lines of text in Engine.Drawn.
using System.Globalization;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin;
        public static Color color = new Color (1f, 1f, 1f, 1f);

        /// <summary>
        /// Rich text tags such as color are dropped.
        /// </summary>
        public static void Label (Rect position, string text) => Engine.Drawn.Add ("label: " + Regex.Replace (text, "<[^>]*>", string.Empty));

        public static void Box (Rect position, string text) => Engine.Drawn.Add (text.Length == 0 ? "box" : "box: " + text);

        public static void DrawTexture (Rect position, Texture2D image) => Engine.Drawn.Add ($"texture: {image.name} (alpha {color.a.ToString ("0.00", CultureInfo.InvariantCulture)})");

        /// <summary>
        /// True in the frame in which the host clicks a button that shows this text.
        /// </summary>
        public static bool Button (Rect position, string text)
        {
            Engine.Drawn.Add ("button: [" + text + "]");
            if (Engine.Click != text)
                return false;

            Engine.Click = null;
            return true;
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle ();
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState ();
    }

    public class GUIStyleState
    {
        public Color textColor = new Color (1f, 1f, 1f, 1f);
    }
}
