// Stands in for the Unity engine (UnityEngine): immediate-mode GUI. Nothing is drawn: each text
// shown during OnGUI is kept in EngineHost.guiTexts, and a button or toggle is pressed only when
// the host asked for it with EngineHost.PressButton(text).
namespace UnityEngine
{
	public sealed class GUILayoutOption { }

	public class GUIStyleState
	{
		public Color textColor = new Color(0f, 0f, 0f);
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public static class GUI
	{
		public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;

		internal static void Show(string text) { EngineHost.guiTexts.Add(text); }
		internal static bool Pressed(string text) { Show(text); return EngineHost.s_pressed.Remove(text); }

		public static void Label(Rect position, string text, GUIStyle style) { Show(text); }
		public static void Box(Rect position, string text) { Show(text); }
		public static bool Button(Rect position, string text) { return Pressed(text); }
	}

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Show(text); }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Pressed(text); }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return GUI.Pressed(text) ? !value : value; }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
	}
}
