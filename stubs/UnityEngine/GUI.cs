// Stand-in for the Unity engine: immediate-mode GUI. It draws nothing; it keeps what each OnGUI pass
// drew, so a run can read the screen, and takes clicks and typing from the frame loop.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperRight }

    public class GUIStyle
    {
        public TextAnchor alignment;
    }

    public class GUISkin : Object
    {
        Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

        public GUIStyle GetStyle(string styleName)
        {
            if (!styles.ContainsKey(styleName))
            {
                styles[styleName] = new GUIStyle();
            }
            return styles[styleName];
        }
    }

    public static class GUI
    {
        /// <summary>One thing an OnGUI pass drew: Box, Button, Label or TextArea.</summary>
        public class Drawn
        {
            public string kind;
            public Rect rect;
            public string text;
        }

        static List<Drawn> drawing = new List<Drawn>();
        internal static Vector2? click;
        internal static Vector2? typedAt;
        internal static string typed;

        public static GUISkin skin = new GUISkin();

        /// <summary>What the last frame's OnGUI passes drew, in order.</summary>
        public static List<Drawn> drawn { get; private set; } = new List<Drawn>();

        internal static void reset()
        {
            skin = new GUISkin();
            drawing.Clear();
            drawn = new List<Drawn>();
            click = null;
            typedAt = null;
        }

        internal static void begin()
        {
            drawing = new List<Drawn>();
        }

        internal static void end()
        {
            drawn = drawing;
            click = null;
            typedAt = null;
        }

        static void draw(string kind, Rect rect, string text)
        {
            drawing.Add(new Drawn { kind = kind, rect = rect, text = text });
        }

        public static void Box(Rect position, string text) { draw("Box", position, text); }
        public static void Label(Rect position, string text) { draw("Label", position, text); }
        public static void Label(Rect position, string text, GUIStyle style) { draw("Label", position, text); }

        public static bool Button(Rect position, string text)
        {
            draw("Button", position, text);
            if (click.HasValue && position.Contains(click.Value))
            {
                click = null;
                return true;
            }
            return false;
        }

        public static string TextArea(Rect position, string text)
        {
            if (typedAt.HasValue && position.Contains(typedAt.Value))
            {
                typedAt = null;
                text = typed;
            }
            draw("TextArea", position, text);
            return text;
        }

        /// <summary>Scrolling is not modelled: what is drawn inside keeps the coordinates given.</summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }
    }
}
