// Stand-in for the Unity engine: the immediate-mode GUI. What it draws is recorded in
// Engine.screen for the host to show; clicks and typed text come from the host.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum EventType
	{
		Repaint,
		keyDown
	}

	public class Event
	{
		public static Event current = new Event();

		public EventType type = EventType.Repaint;
		public KeyCode keyCode = KeyCode.None;

		public bool isKey
		{
			get { return type == EventType.keyDown; }
		}
	}

	public class Texture2D : Object
	{
	}

	public class Font : Object
	{
	}

	public class GUIStyle
	{
		public string name = "";
		public Font font;
		public int fontSize;
	}

	/// <summary>A .guiskin file lists the names of its custom styles, one a line.</summary>
	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle[] customStyles = new GUIStyle[0];

		internal static GUISkin Read(string file)
		{
			List<GUIStyle> styles = new List<GUIStyle>();
			foreach (string line in File.ReadAllLines(file))
				if (line.Trim() != "")
					styles.Add(new GUIStyle { name = line.Trim() });
			return new GUISkin { customStyles = styles.ToArray() };
		}
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static GUISkin skin = new GUISkin();

		static string nextControlName;
		internal static string focused;

		static void Draw(string what)
		{
			nextControlName = null;
			string alpha = color.a.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
			Engine.screen.Add(alpha == "1.00" ? what : what + " (alpha " + alpha + ")");
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			if (image == null)
				Debug.LogError("null texture passed to GUI.DrawTexture");
			else
				Draw("image " + image.name);
		}

		public static void Label(Rect position, string text)
		{
			Draw("label " + text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("label " + text);
		}

		public static bool Button(Rect position, string text)
		{
			Draw("button " + text);
			return Engine.click != null && Engine.click == text;
		}

		/// <summary>A button with no text is shown and clicked by its style's name.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (text != "")
				return Button(position, text);
			Draw("button [" + style.name + "]");
			return Engine.click != null && Engine.click == style.name;
		}

		/// <summary>The focused field takes the host's typed text, and Backspace deletes its last letter.</summary>
		public static string TextField(Rect position, string text)
		{
			string controlName = nextControlName;
			if (controlName != null && controlName == focused)
			{
				if (Event.current.isKey && Event.current.keyCode == KeyCode.Backspace && text.Length > 0)
					text = text.Substring(0, text.Length - 1);
				text += Engine.typed;
				Engine.typed = "";
			}
			Draw("field " + controlName + ": " + text);
			return text;
		}

		public static void SetNextControlName(string name)
		{
			nextControlName = name;
		}

		public static string GetNameOfFocusedControl()
		{
			return focused ?? "";
		}

		public static void FocusControl(string name)
		{
			focused = name;
		}
	}
}
