// Stand-in for Unity 4's engine: immediate-mode GUI over one frame list that the host reads, and GUITexture.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Records each GUI call as an entry in Engine.Drawn instead of drawing it, and reports a
	/// Button or Toggle as clicked only when Engine.click falls inside its rect; Input only reads
	/// static fields that the host fills.
	/// </summary>
	public enum TextAnchor { UpperLeft, MiddleLeft, MiddleCenter }
	public enum ScaleMode { StretchToFill }

	public class RectOffset { public int left, right, top, bottom; }
	public class GUIStyleState { public Texture2D background; public Color textColor = Color.white; }
	public class GUIContent { internal string text; public GUIContent(string text) { this.text = text; } }

	public class GUIStyle
	{
		internal string name;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset(), overflow = new RectOffset();
		public int fontSize;
		public TextAnchor alignment;
		// a plain metric: 0.6 em a character, 1.2 em a line
		public Vector2 CalcSize(GUIContent content)
		{
			int f = fontSize > 0 ? fontSize : 12;
			return new Vector2(f * 0.6f * (content.text ?? "").Length + padding.left + padding.right, f * 1.2f + padding.top + padding.bottom);
		}
		public static implicit operator GUIStyle(string str) { return GUI.skin.GetStyle(str); }
	}

	public class GUISkin : ScriptableObject
	{
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
		public GUIStyle GetStyle(string styleName)
		{
			if (!styles.TryGetValue(styleName, out var s)) styles[styleName] = s = new GUIStyle { name = styleName };
			return s;
		}
	}

	public class GUI
	{
		static GUISkin current;
		public static GUISkin skin { get { return current ?? (current = new GUISkin()); } set { current = value; } }
		public static int depth;
		public static Matrix4x4 matrix;
		public static Color color = Color.white;

		static bool Add(string kind, Rect r, string text, GUIStyle style, Texture image)
		{
			Engine.Drawn.Add(new Engine.Drawing { kind = kind, rect = r, text = text, style = style?.name, texture = (kind == "Button" || kind == "Toggle" ? style?.normal.background : image)?.name });
			return Engine.click.HasValue && r.Contains(Engine.click.Value);
		}
		public static void Label(Rect position, string text, GUIStyle style) { Add("Label", position, text, style, null); }
		public static void Box(Rect position, string text) { Add("Box", position, text, null, null); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Add("Button", position, text, style, null); }
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return Add("Toggle", position, text, style, null) ? !value : value; }
		public static void DrawTexture(Rect position, Texture image) { Add("Texture", position, null, null, image); }
		/// <summary>
		/// The scale mode is ignored here, unlike Unity, which uses it to fit the texture into the
		/// rect.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
	}

	public class GUIUtility
	{
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which rotates GUI.matrix about the pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public class GUIElement : Behaviour { }
	public class GUITexture : GUIElement
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
		public Rect pixelInset;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}
	public enum KeyCode { None, Escape }

	public class Input
	{
		internal static Vector3 mouse, accel;
		internal static bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		internal static List<Touch> touches = new List<Touch>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static HashSet<string> buttons = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 mousePosition { get { return mouse; } }
		public static Vector3 acceleration { get { return accel; } }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out var v) ? v : 0; }
		public static bool GetButtonDown(string buttonName) { return buttons.Contains(buttonName); }
	}
}
