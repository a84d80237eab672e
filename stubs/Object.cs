// Stand-in for the Unity engine: objects, components and the transform hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		[System.NonSerialized]
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.destroyed;
		}

		// Like Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			return IsNull(a) ? IsNull(b) : (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return this == o as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object o)
		{
			Engine.DestroyLater(o);
		}

		public static void DestroyImmediate(Object o)
		{
			Engine.DestroyNow(o);
		}

		public static Object Instantiate(Object original)
		{
			return Engine.Clone(original);
		}

		/// <summary>
		/// Rotation is ignored here and the clone is cast to GameObject, so a component original
		/// throws; Unity applies the rotation and clones components too.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Engine.Clone(original);
			((GameObject)clone).transform.position = position;
			return clone;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.Register(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool active
		{
			get { return activeSelf; }
			set { activeSelf = value; }
		}

		internal bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(System.Type type)
		{
			// This only creates and lists the component; Unity calls Awake on it before
			// AddComponent returns when the object is active.
			Component c = (Component)System.Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return (T)c;
			return null;
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		/// <summary>The first active object in the scene with this name, or null.</summary>
		public static GameObject Find(string name)
		{
			// Only whole names match here, while Unity also accepts a slash-separated path through
			// the hierarchy.
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>Scripts get their messages (Awake, Start, Update...) from Engine, found by name.</summary>
	public class MonoBehaviour : Behaviour
	{
		[System.NonSerialized]
		internal bool awoken;
		[System.NonSerialized]
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>Keeps its local position under its parent; rotation and scale are not modelled.</summary>
	public class Transform : Component
	{
		Vector3 local;
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		public Vector3 localPosition
		{
			get { return local; }
			set { local = value; }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting the parent keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}
}
