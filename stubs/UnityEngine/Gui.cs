// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUILayout, GUISkin, GUIStyle, Event).
// Nothing is drawn: each call of a frame's repaint pass is recorded (Player.Drawn) so that a host can
// show it, and a click that the host makes reaches the control under it in the frame's input pass.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleCenter = 4, LowerCenter = 7, LowerRight = 8 }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.white;
    }

    public class GUIStyle
    {
        public TextAnchor alignment { get; set; }
        public float fixedHeight { get; set; }
        public float fixedWidth { get; set; }
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        public GUIStyle box { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle toggle { get; set; } = new GUIStyle();
        public GUIStyle horizontalSliderThumb { get; set; } = new GUIStyle();
        public GUIStyle verticalScrollbarThumb { get; set; } = new GUIStyle();
    }

    public class Event
    {
        public static Event current { get; internal set; } = new Event();
        public Vector2 mousePosition { get; set; }
    }

    public class GUI
    {
        static readonly GUISkin builtin = new GUISkin { name = "builtin" };
        static GUISkin _skin = builtin;
        public static GUISkin skin { get { return _skin; } set { _skin = value ?? builtin; } }
        public static Color color { get; set; } = Color.white;
        public static int depth { get; set; }
        public static bool enabled { get; set; } = true;

        public static void Box(Rect position, string text) { Gui.Record("Box", position, text, null); }
        public static void Label(Rect position, string text) { Gui.Record("Label", position, text, null); }
        public static void DrawTexture(Rect position, Texture image) { Gui.Record("Texture", position, null, image); }
        /// <summary>
        /// Here, any release over the button clicks it. In Unity, a button clicks only when the
        /// press also began on it.
        /// </summary>
        public static bool Button(Rect position, string text) { Gui.Record("Button", position, text, null); return Gui.Clicked(position); }
        public static bool Button(Rect position, Texture image) { Gui.Record("Button", position, null, image); return Gui.Clicked(position); }
        public static bool Toggle(Rect position, bool value, string text)
        {
            Gui.Record("Toggle", position, text, null, value ? "on" : "off");
            return Gui.Clicked(position) ? !value : value;
        }
        // A click on the slider sets the value its place along the bar stands for.
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Gui.Record("Slider", position, null, null, value.ToString("0.##"));
            Vector2 p;
            if (!Gui.Clicked(position, out p)) return value;
            // Only the press sets the value here, and dragging with the button held does not move
            // it as it does in Unity. With the bar at x 100, width 200, running from 0 to 10, a
            // press at x 150 gives 0 + 10 * (50 / 200) = 2.5.
            return leftValue + (rightValue - leftValue) * Mathf.Clamp01((p.x - position.x) / position.width);
        }
    }

    public sealed class GUILayoutOption
    {
        internal bool isWidth;
        internal float value;
    }

    // Lays controls out in the area from top to bottom, or left to right inside a horizontal group.
    public class GUILayout
    {
        class Group { public float x, y, width; public bool horizontal; public float rowHeight; }
        static readonly Stack<Group> groups = new Stack<Group>();

        public static void BeginArea(Rect screenRect) { groups.Push(new Group { x = screenRect.x, y = screenRect.y, width = screenRect.width }); }
        public static void EndArea() { if (groups.Count > 0) groups.Pop(); }
        /// <summary>
        /// The options are ignored here, while Unity sizes the group by them.
        /// </summary>
        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
            var g = Top();
            groups.Push(new Group { x = g.x, y = g.y, width = g.width, horizontal = true });
        }
        public static void EndHorizontal()
        {
            var h = groups.Pop();
            Top().y = h.y + h.rowHeight + 4;
        }
        public static bool Button(string text, params GUILayoutOption[] options) { var r = Next(text, options); return GUI.Button(r, text); }
        public static void Label(string text, params GUILayoutOption[] options) { GUI.Label(Next(text, options), text); }
        public static void Space(float pixels) { var g = Top(); if (g.horizontal) g.x += pixels; else g.y += pixels; }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption { isWidth = true, value = width }; }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption { value = height }; }

        static Group Top()
        {
            if (groups.Count == 0) groups.Push(new Group { width = Screen.width });
            return groups.Peek();
        }
        static Rect Next(string text, GUILayoutOption[] options)
        {
            var g = Top();
            // Sizes here are fixed guesses, not measured from the style's font as in Unity. In a
            // horizontal group a control is 8 pixels per character plus 12 wide, so "OK" is 28. It
            // is 20 high unless an option says otherwise.
            float w = g.horizontal ? 8 * (text ?? "").Length + 12 : g.width, h = 20;
            foreach (var o in options) if (o.isWidth) w = o.value; else h = o.value;
            var r = new Rect(g.x, g.y, w, h);
            if (g.horizontal) { g.x += w + 4; g.rowHeight = Math.Max(g.rowHeight, h); } else g.y += h + 4;
            return r;
        }
        internal static void Reset() { groups.Clear(); }
    }
}

namespace UnityEngine.StandIn
{
    // One control or drawing of a frame's GUI, as the host shows it.
    public class GuiCall
    {
        public string Kind, Text, Texture, Skin, Owner, Value;
        public Rect Rect;
        public int Depth;
        public bool Enabled;
        public override string ToString()
        {
            return string.Format("{0,-7} {1} {2}{3}{4}{5}{6}", Kind, Rect, Text == null ? "" : "\"" + Text + "\" ",
                Texture == null ? "" : "tex=" + Texture + " ", Skin == "builtin" || Kind == "Texture" ? "" : "skin=" + Skin + " ",
                Value == null ? "" : "value=" + Value + " ", Enabled ? "" : "(disabled)");
        }
    }

    // The engine's GUI passes: an input pass for a mouse press or release (controls react to it, the
    // topmost depth first, the first control under it takes it), then the repaint pass, recorded.
    static class Gui
    {
        internal static readonly List<GuiCall> drawn = new List<GuiCall>();
        static readonly Dictionary<MonoBehaviour, int> depths = new Dictionary<MonoBehaviour, int>();
        static bool recording, downPass, used;
        static Vector2? point;
        static MonoBehaviour owner;

        internal static void Frame(List<MonoBehaviour> scripts, Action<MonoBehaviour> send)
        {
            var mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            Event.current.mousePosition = mouse;
            Func<MonoBehaviour, int> depth = b => { int d; return depths.TryGetValue(b, out d) ? d : 0; };
            var topFirst = scripts.OrderBy(depth).ToList();
            foreach (bool down in new[] { true, false })
            {
                if (!(down ? Input.buttonsDown[0] : Input.buttonsUp[0])) continue;
                point = mouse; downPass = down; used = false;
                foreach (var b in topFirst) Call(b, send);
                point = null;
            }
            drawn.Clear();
            recording = true;
            topFirst.Reverse();
            foreach (var b in topFirst) Call(b, send);
            recording = false;
        }

        static void Call(MonoBehaviour b, Action<MonoBehaviour> send)
        {
            if (b.destroyed || !b.enabled) return;
            owner = b;
            GUI.skin = null; GUI.color = Color.white; GUI.enabled = true; GUI.depth = 0;
            GUILayout.Reset();
            send(b);
            depths[b] = GUI.depth;
        }

        internal static void Record(string kind, Rect r, string text, Texture tex, string value = null)
        {
            if (!recording) return;
            drawn.Add(new GuiCall { Kind = kind, Value = value, Rect = r, Text = text, Texture = tex == null ? null : tex.name, Skin = GUI.skin.name, Owner = owner == null ? "" : owner.GetType().Name, Depth = GUI.depth, Enabled = GUI.enabled });
        }

        // Buttons and toggles react to the release, sliders to the press.
        internal static bool Clicked(Rect r) { Vector2 p; return Clicked(r, out p, false); }
        internal static bool Clicked(Rect r, out Vector2 p) { return Clicked(r, out p, true); }
        static bool Clicked(Rect r, out Vector2 p, bool onPress)
        {
            p = point ?? default(Vector2);
            if (point == null || used || downPass != onPress || !GUI.enabled || !r.Contains(p)) return false;
            used = true;
            return true;
        }
    }
}
