// Stand-in for the Unity engine: time, input, the application, prefs, resources and logging.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, KeypadEnter,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool anyKeyDown
		{
			get { return down.Count > 0; }
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1024 by 768 in this stub; Unity reports the real window size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Application
	{
		/// <summary>True from a load request until the end of that frame, when the load happens.</summary>
		public static bool isLoadingLevel
		{
			get { return Engine.pendingLoads.Count > 0; }
		}

		public static void LoadLevel(string name)
		{
			Engine.RequestLoad(name, false);
		}

		public static void LoadLevelAdditive(string name)
		{
			Engine.RequestLoad(name, true);
		}

		public static void Quit()
		{
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			// The address is only recorded for tests to read; Unity opens it.
			Engine.urls.Add(url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Diagnostics.Trace.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			System.Diagnostics.Trace.WriteLine(message);
		}

		public static void LogError(object message)
		{
			System.Console.Error.WriteLine(message);
		}
	}

	/// <summary>Keeps its values in a plain text file, one "key&lt;TAB&gt;value" line each.</summary>
	public static class PlayerPrefs
	{
		internal static string path = Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
								values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return values;
			}
		}

		internal static void Open(string file)
		{
			path = file;
			values = null;
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values)
				lines.Add(pair.Key + "\t" + pair.Value);
			// The whole file is rewritten on every set, while Unity holds changes until
			// PlayerPrefs.Save or quit.
			File.WriteAllLines(path, lines);
		}

		public static int GetInt(string key)
		{
			string text;
			int value;
			return Values.TryGetValue(key, out text) && int.TryParse(text, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value.ToString());
		}

		public static string GetString(string key)
		{
			string text;
			return Values.TryGetValue(key, out text) ? text : "";
		}

		public static void SetString(string key, string value)
		{
			// Newlines become spaces, which Unity does not do.
			Set(key, value.Replace('\n', ' '));
		}
	}

	/// <summary>
	/// Loads the files under Assets/Resources beside the program: a path names a file with any
	/// extension, whose type the extension gives. Each asset is loaded once.
	/// </summary>
	public static class Resources
	{
		internal static string root = Path.Combine(System.AppContext.BaseDirectory, "Assets", "Resources");
		internal static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			if (loaded.TryGetValue(path, out asset))
				return asset;
			string dir = Path.Combine(root, Path.GetDirectoryName(path) ?? "");
			string file = Path.GetFileName(path);
			if (file == "" || !Directory.Exists(dir))
				return null;
			string[] found = Directory.GetFiles(dir, file + ".*");
			if (found.Length == 0)
				return null;
			switch (Path.GetExtension(found[0]).ToLowerInvariant())
			{
				// These assets are empty objects; the file's data is never read, unlike in Unity.
				case ".png": case ".jpg": case ".psd": asset = new Texture2D(); break;
				case ".ogg": case ".wav": case ".mp3": asset = new AudioClip(); break;
				case ".ttf": case ".otf": asset = new Font(); break;
				case ".guiskin": asset = GUISkin.Read(found[0]); break;
				case ".prefab": asset = Engine.ReadPrefab(found[0]); break;
				default: return null;
			}
			asset.name = file;
			loaded[path] = asset;
			return asset;
		}
	}

	public class WWW
	{
		/// <summary>Form-encodes text for a URL: spaces become '+', other reserved characters %XX.</summary>
		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}
	}
}
