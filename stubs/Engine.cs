// Stand-in for the Unity engine: the engine's own part (the frame loop, trigger events, scenes,
// destruction, cloning and prefabs) and the host's side (scenes, keys, clicks, typed text, and a
// record of what the last frame showed).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FixedStep = 0.02f;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<string, bool>> pendingLoads = new List<KeyValuePair<string, bool>>();
		static List<string> sceneNames = new List<string>();
		static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		static List<Object> toDestroy = new List<Object>();
		static List<KeyValuePair<Collider, Collider>> touching = new List<KeyValuePair<Collider, Collider>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool loadingAsset;

		internal static string click;
		internal static string typed = "";
		internal static bool quit;

		/// <summary>What the last frame's OnGUI drew, in order.</summary>
		public static readonly List<string> screen = new List<string>();
		/// <summary>Since the host last cleared them: clips started, addresses opened, scenes loaded.</summary>
		public static readonly List<string> sounds = new List<string>();
		public static readonly List<string> urls = new List<string>();
		public static readonly List<string> loadedScenes = new List<string>();

		public static bool HasQuit
		{
			get { return quit; }
		}

		/// <summary>Empties the engine: no scenes or objects, time 0, and PlayerPrefs in a new empty file.</summary>
		public static void Reset(string prefsFile)
		{
			objects.Clear();
			pendingLoads.Clear();
			sceneNames.Clear();
			scenes.Clear();
			toDestroy.Clear();
			touching.Clear();
			Resources.loaded.Clear();
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Input.held.Clear();
			Input.down.Clear();
			click = null;
			typed = "";
			quit = false;
			screen.Clear();
			sounds.Clear();
			urls.Clear();
			loadedScenes.Clear();
			GUI.color = Color.white;
			GUI.skin = new GUISkin();
			GUI.focused = null;
			Event.current = new Event();
			Random.generator = new System.Random(0);
			File.Delete(prefsFile);
			PlayerPrefs.Open(prefsFile);
		}

		public static void AddScene(string name, System.Action build)
		{
			sceneNames.Add(name);
			scenes[name] = build;
		}

		/// <summary>Loads the first scene at once, before the first frame.</summary>
		public static void Start(string scene)
		{
			RequestLoad(scene, false);
			LoadPending();
		}

		/// <summary>Holds a key for the frames of that many seconds, at least one; it is down in the first.</summary>
		public static void Press(KeyCode key, float seconds)
		{
			int frames = System.Math.Max(1, (int)System.Math.Round(seconds / FixedStep));
			for (int i = 0; i < frames; i++)
			{
				Input.held.Add(key);
				if (i == 0)
					Input.down.Add(key);
				Frame();
			}
			Input.held.Clear();
		}

		public static void Wait(float seconds)
		{
			int frames = (int)System.Math.Round(seconds / FixedStep);
			for (int i = 0; i < frames; i++)
				Frame();
		}

		/// <summary>One frame in which the button with this text, or with a style of this name, is clicked.</summary>
		public static void Click(string label)
		{
			click = label;
			Frame();
		}

		/// <summary>One frame in which the text is typed into the focused field.</summary>
		public static void Type(string text)
		{
			typed = text;
			Frame();
		}

		/// <summary>The GUIText and GUITexture objects shown, as "name: text".</summary>
		public static List<string> Hud()
		{
			List<string> shown = new List<string>();
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy)
					continue;
				GUIText text = go.GetComponent<GUIText>();
				if (text != null && text.enabled)
					shown.Add(go.name + ": " + text.text);
				GUITexture texture = go.GetComponent<GUITexture>();
				if (texture != null && texture.enabled && texture.texture != null)
					shown.Add(go.name + ": " + texture.texture.name);
			}
			return shown;
		}

		/// <summary>
		/// One frame of a fixed step scaled by Time.timeScale: Awake and Start for new behaviours,
		/// FixedUpdate, trigger events, Update, OnGUI, then deferred destroys and level loads.
		/// </summary>
		public static void Frame()
		{
			Time.deltaTime = FixedStep * Time.timeScale;
			Time.time += Time.deltaTime;
			Event.current = new Event();
			foreach (KeyCode key in Input.down)
			{
				Event.current = new Event { type = EventType.keyDown, keyCode = key };
				break;
			}
			foreach (MonoBehaviour b in Behaviours())
				if (!b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.enabled)
				{
					b.started = true;
					Send(b, "Start");
				}
			Broadcast("FixedUpdate");
			Triggers();
			Broadcast("Update");
			screen.Clear();
			foreach (MonoBehaviour b in Behaviours())
				if (Runs(b))
				{
					GUI.color = Color.white;
					Send(b, "OnGUI");
				}
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
				{
					AudioSource source = c as AudioSource;
					if (source != null && source.isPlaying)
						source.time += Time.deltaTime;
				}
			List<Object> dying = new List<Object>(toDestroy);
			toDestroy.Clear();
			foreach (Object o in dying)
				DestroyNow(o);
			LoadPending();
			Input.down.Clear();
			click = null;
			typed = "";
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour && !c.destroyed)
							found.Add((MonoBehaviour)c);
			return found;
		}

		static bool Runs(MonoBehaviour b)
		{
			return b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (Runs(b))
					Send(b, message);
		}

		/// <summary>Calls the behaviour's method of that name, private or not, as Unity does.</summary>
		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			string key = b.GetType().FullName + "." + message;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (System.Type t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == message && m.GetParameters().Length == args.Length)
							method = m;
				methods[key] = method;
			}
			if (method == null)
				return;
			try
			{
				method.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}

		static void SendTo(GameObject go, string message, Collider other)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && Runs(b))
					Send(b, message, other);
			}
		}

		/// <summary>
		/// Trigger events between boxes of colliders of which one at least is a trigger and one of
		/// the two objects carries a Rigidbody: Enter when they start to overlap, Stay while they
		/// go on, Exit when they stop.
		/// </summary>
		static void Triggers()
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is BoxCollider && ((BoxCollider)c).enabled && !c.destroyed)
							boxes.Add((BoxCollider)c);
			List<KeyValuePair<Collider, Collider>> now = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i];
					BoxCollider b = boxes[j];
					if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger)
						&& (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null) && Overlap(a, b))
						now.Add(new KeyValuePair<Collider, Collider>(a, b));
				}
			List<KeyValuePair<Collider, Collider>> before = touching;
			touching = now;
			foreach (KeyValuePair<Collider, Collider> pair in now)
			{
				string message = before.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
				SendTo(pair.Key.gameObject, message, pair.Value);
				SendTo(pair.Value.gameObject, message, pair.Key);
			}
			foreach (KeyValuePair<Collider, Collider> pair in before)
				if (!now.Contains(pair) && pair.Key && pair.Value && pair.Key.gameObject.activeInHierarchy && pair.Value.gameObject.activeInHierarchy)
				{
					SendTo(pair.Key.gameObject, "OnTriggerExit", pair.Value);
					SendTo(pair.Value.gameObject, "OnTriggerExit", pair.Key);
				}
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 d = (a.transform.position + a.center) - (b.transform.position + b.center);
			return System.Math.Abs(d.x) * 2 < a.size.x + b.size.x
				&& System.Math.Abs(d.y) * 2 < a.size.y + b.size.y
				&& System.Math.Abs(d.z) * 2 < a.size.z + b.size.z;
		}

		internal static void Register(GameObject go)
		{
			if (!loadingAsset)
				objects.Add(go);
		}

		internal static void DestroyLater(Object o)
		{
			toDestroy.Add(o);
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null)
				return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				o.destroyed = true;
				((Component)o).gameObject.components.Remove((Component)o);
				return;
			}
			for (int i = go.transform.childCount - 1; i >= 0; i--)
				DestroyNow(go.transform.GetChild(i).gameObject);
			go.transform.parent = null;
			go.destroyed = true;
			objects.Remove(go);
		}

		internal static void RequestLoad(string name, bool additive)
		{
			if (!scenes.ContainsKey(name))
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else
				pendingLoads.Add(new KeyValuePair<string, bool>(name, additive));
		}

		/// <summary>A plain load replaces the scene's objects, an additive one adds to them; then OnLevelWasLoaded.</summary>
		static void LoadPending()
		{
			while (pendingLoads.Count > 0)
			{
				KeyValuePair<string, bool> load = pendingLoads[0];
				if (!load.Value)
				{
					foreach (GameObject go in objects)
						go.destroyed = true;
					objects.Clear();
					touching.Clear();
				}
				scenes[load.Key]();
				loadedScenes.Add(load.Key);
				pendingLoads.RemoveAt(0);
				foreach (MonoBehaviour b in Behaviours())
					if (b.enabled)
						Send(b, "OnLevelWasLoaded", sceneNames.IndexOf(load.Key));
			}
		}

		/// <summary>Clones an object with its components' public fields and its children into the scene.</summary>
		internal static Object Clone(Object original)
		{
			if (original == null)
				throw new System.ArgumentException("The Object you want to instantiate is null.");
			GameObject copy = CloneTree((GameObject)original);
			copy.name += "(Clone)";
			copy.transform.position = ((GameObject)original).transform.position;
			return copy;
		}

		static GameObject CloneTree(GameObject source)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.activeSelf = source.activeSelf;
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component copy = go.AddComponent(c.GetType());
				for (System.Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsDefined(typeof(System.NonSerializedAttribute)) && (f.IsPublic || t.Assembly == typeof(Engine).Assembly))
						{
							object value = f.GetValue(c);
							System.Array array = value as System.Array;
							f.SetValue(copy, array != null ? array.Clone() : value);
						}
			}
			for (int i = 0; i < source.transform.childCount; i++)
			{
				Transform child = source.transform.GetChild(i);
				GameObject childCopy = CloneTree(child.gameObject);
				childCopy.transform.parent = go.transform;
				childCopy.transform.localPosition = child.localPosition;
			}
			return go;
		}

		/// <summary>
		/// A .prefab file holds a line a component: its type, then field=value pairs (a Vector3 or an
		/// array is written with commas). Lines starting with # are comments.
		/// </summary>
		internal static GameObject ReadPrefab(string file)
		{
			loadingAsset = true;
			try
			{
				GameObject go = new GameObject(Path.GetFileNameWithoutExtension(file));
				foreach (string line in File.ReadAllLines(file))
				{
					string[] words = line.Trim().Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
					if (words.Length == 0 || words[0].StartsWith("#"))
						continue;
					Component c = go.AddComponent(ComponentType(words[0]));
					for (int i = 1; i < words.Length; i++)
					{
						string[] pair = words[i].Split(new[] { '=' }, 2);
						FieldInfo f = c.GetType().GetField(pair[0]);
						f.SetValue(c, Parse(f.FieldType, pair[1]));
					}
				}
				return go;
			}
			finally
			{
				loadingAsset = false;
			}
		}

		static System.Type ComponentType(string name)
		{
			foreach (Assembly assembly in System.AppDomain.CurrentDomain.GetAssemblies())
			{
				System.Type t = assembly.GetType(name) ?? assembly.GetType("UnityEngine." + name);
				if (t != null && typeof(Component).IsAssignableFrom(t))
					return t;
			}
			throw new System.ArgumentException("No component type " + name);
		}

		static object Parse(System.Type type, string text)
		{
			if (type == typeof(string))
				return text;
			if (type == typeof(Vector3))
			{
				float[] v = (float[])Parse(typeof(float[]), text);
				return new Vector3(v[0], v[1], v[2]);
			}
			if (type.IsArray)
			{
				string[] items = text.Split(',');
				System.Array array = System.Array.CreateInstance(type.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++)
					array.SetValue(Parse(type.GetElementType(), items[i]), i);
				return array;
			}
			return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
	}
}
