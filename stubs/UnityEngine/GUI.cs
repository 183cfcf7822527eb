// Stand-in for the Unity engine (Unity 4 API): the immediate-mode GUI. Nothing is drawn: each
// button, label and texture is noted in Player.Drawn, and a button is pressed on the frame that a
// touch ends inside it (touch y grows upward, GUI y downward).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D(string name) { this.name = name; }
    }

    public class GUITexture : Behaviour { }

    public class GUIStyle
    {
        public RectOffset padding = new RectOffset();
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = { new GUIStyle() };
        public GUIStyle label = new GUIStyle();
        public GUIStyle verticalScrollbar = new GUIStyle();
    }

    public static class GUI
    {
        static readonly List<Vector2> origins = new List<Vector2>();

        public static GUISkin skin { get; set; }

        public delegate void WindowFunction(int id);

        /// <summary>The rect on the screen, with the origins of the windows, scroll views and areas it is drawn in.</summary>
        static Rect OnScreen(Rect r)
        {
            foreach (Vector2 o in origins)
            {
                r.x += o.x;
                r.y += o.y;
            }
            return r;
        }

        internal static void Begin(float x, float y) { origins.Add(new Vector2(x, y)); }
        internal static void End() { origins.RemoveAt(origins.Count - 1); }

        public static bool Button(Rect position, string text) { return Button(position, text, null); }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Rect r = OnScreen(position);
            Player.Drawn.Add("button \"" + text.Replace("\n", "") + "\" " + r);
            foreach (Touch t in Input.touches)
                if (t.phase == TouchPhase.Ended && r.Contains(new Vector2(t.position.x, Screen.height - t.position.y)))
                    return true;
            return false;
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Player.Drawn.Add("label \"" + text + "\" " + OnScreen(position));
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Player.Drawn.Add("texture " + image.name + " " + OnScreen(position));
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Begin(clientRect.x, clientRect.y);
            func(id);
            End();
            return clientRect;
        }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            Begin(position.x - scrollPosition.x, position.y - scrollPosition.y);
            return scrollPosition;
        }

        public static void EndScrollView() { End(); }
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect) { GUI.Begin(screenRect.x, screenRect.y); }
        public static void EndArea() { GUI.End(); }
    }
}

namespace UnityEngine.UI
{
}
