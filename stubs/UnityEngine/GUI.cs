// Stand-in for the Unity engine's immediate-mode GUI (not the engine itself): each OnGUI pass is
// recorded for the host, and a click or typed text from the host reaches the first control that
// takes it. Points have their origin at the top left, as the engine's GUI.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor = Color.white;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public Font font;

        /// <summary>Lines of about 10 pixels a character wrapped to the width, 20 pixels a line.</summary>
        public float CalcHeight(GUIContent content, float width)
        {
            int perLine = Math.Max(1, (int)(width / 10f));
            int lines = 0;
            foreach (string paragraph in content.text.Split('\n'))
            {
                lines += Math.Max(1, (paragraph.Length + perLine - 1) / perLine);
            }
            return lines * 20f;
        }
    }

    public class GUIContent
    {
        public string text;

        public GUIContent(string text)
        {
            this.text = text;
        }
    }

    public class GUISkin : Object
    {
        public Font font;
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI
    {
        /// <summary>What one GUI call drew: its kind, screen rect, text or texture name and value.</summary>
        public class Record
        {
            public string kind;
            public Rect rect;
            public string text;
            public string value;
            public bool visible;
        }

        private static GUISkin current = new GUISkin { name = "default" };
        private static List<Record> recording = new List<Record>();
        /// <summary>The open scroll views: each one's clip rect and the offset it gives what is drawn in it.</summary>
        private static readonly Stack<(Rect view, Vector2 offset)> scrolls = new Stack<(Rect view, Vector2 offset)>();
        private static Vector2? click;
        private static Vector2? nextClick;
        private static string typed;

        public static int depth;
        /// <summary>What the last frame's OnGUI passes drew, in order.</summary>
        public static List<Record> drawn = new List<Record>();

        public static GUISkin skin
        {
            get { return current; }
            set { current = value ?? new GUISkin { name = "default" }; }
        }

        /// <summary>A click at a GUI point for the next frame.</summary>
        public static void Click(Vector2 point)
        {
            nextClick = point;
        }

        /// <summary>Text that replaces the content of the next text field drawn.</summary>
        public static void Type(string text)
        {
            typed = text;
        }

        internal static void Reset()
        {
            drawn = new List<Record>();
            recording = new List<Record>();
            click = nextClick = null;
            typed = null;
            current = new GUISkin { name = "default" };
        }

        internal static void BeginFrame()
        {
            click = nextClick;
            nextClick = null;
            recording = new List<Record>();
            scrolls.Clear();
        }

        internal static void EndFrame()
        {
            drawn = recording;
            click = null;
        }

        private static bool Draw(string kind, Rect rect, string text, string value, bool interactive)
        {
            Rect screen = rect;
            bool visible = true;
            bool inView = true;
            if (scrolls.Count > 0)
            {
                screen.x += scrolls.Peek().offset.x;
                screen.y += scrolls.Peek().offset.y;
                Rect view = scrolls.Peek().view;
                visible = screen.x < view.x + view.width && screen.x + screen.width > view.x && screen.y < view.y + view.height && screen.y + screen.height > view.y;
                inView = click.HasValue && view.Contains(click.Value);
            }
            recording.Add(new Record { kind = kind, rect = screen, text = text, value = value, visible = visible });
            if (!interactive || !click.HasValue || !inView || !screen.Contains(click.Value)) return false;
            click = null;
            return true;
        }

        private static string Name(Texture image)
        {
            return image == null ? "" : image.name;
        }

        public static void Label(Rect position, string text)
        {
            Draw("Label", position, text, null, false);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("Label", position, text, null, false);
        }

        public static void Box(Rect position, string text)
        {
            Draw("Box", position, text, null, false);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Draw("Texture", position, Name(image), null, false);
        }

        public static bool Button(Rect position, string text)
        {
            return Draw("Button", position, text, null, true);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Draw("Button", position, text, null, true);
        }

        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            return Draw("Button", position, Name(image), null, true);
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            return Draw("Toggle", position, text, value.ToString(), true) ? !value : value;
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Vector2? at = click;
            if (Draw("Slider", position, "", value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), true))
            {
                Vector2 local = at.Value - new Vector2(position.x + (scrolls.Count > 0 ? scrolls.Peek().offset.x : 0), 0);
                value = Mathf.Clamp(leftValue + local.x / position.width * (rightValue - leftValue), Math.Min(leftValue, rightValue), Math.Max(leftValue, rightValue));
            }
            return value;
        }

        public static string TextField(Rect position, string text)
        {
            Draw("TextField", position, text, null, true);
            if (typed == null) return text;
            string result = typed;
            typed = null;
            return result;
        }

        /// <summary>Clamps the scroll position to the content, then offsets and clips what follows.</summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0, Math.Max(0, viewRect.width - position.width));
            scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0, Math.Max(0, viewRect.height - position.height));
            scrolls.Push((position, new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y)));
            return scrollPosition;
        }

        public static void EndScrollView()
        {
            scrolls.Pop();
        }
    }
}
