// Stand-in for the Unity engine: the built-in components and assets that the scripts use.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class Mesh : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	/// <summary>Knows its clip, volume, playback time and whether it plays; Engine advances the time.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float time;
		[System.NonSerialized]
		bool playing;
		[System.NonSerialized]
		bool paused;

		public bool isPlaying
		{
			get { return playing; }
		}

		/// <summary>Resumes a paused clip, else starts the clip from the beginning.</summary>
		public void Play()
		{
			if (clip == null)
				return;
			if (!paused)
				time = 0f;
			paused = false;
			playing = true;
			Engine.sounds.Add(clip.name);
		}

		public void Pause()
		{
			paused = playing || paused;
			playing = false;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot != null)
				Engine.sounds.Add(oneShot.name);
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		[System.NonSerialized]
		Material shared;

		public Material material
		{
			get { return shared ?? (shared = new Material()); }
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Rigidbody : Component
	{
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	/// <summary>A box of the given size around its object's position plus center.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}
}
