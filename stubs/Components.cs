// Stand-in for the Unity engine's drawing, audio, animation and physics parts, not Unity itself:
// each keeps the state the scripts set and read. Nothing is drawn or heard. Colliders are boxes
// that only touch (Engine.cs sends OnTriggerEnter); nothing is pushed apart.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public static class GUI
	{
		public static int depth;
		public static Color color = Color.white;

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		Color[] m_Pixels;
		internal byte[] bytes;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			m_Pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) { m_Pixels[y * width + x] = color; }
		public void Apply() { }
	}

	public class WWW
	{
		readonly string m_Url;
		readonly int iStartFrame = Time.frameCount;

		public WWW(string url) { m_Url = url; }

		/// <summary>A load finishes in the frame after it began; a coroutine that yields it waits till then.</summary>
		internal bool isDone { get { return Time.frameCount > iStartFrame; } }

		/// <summary>The file that a file:// address names, or null when there is none; an empty
		/// texture while the load has not finished.</summary>
		public Texture2D texture
		{
			get
			{
				if (!isDone) return new Texture2D(0, 0);
				string sPath = m_Url.StartsWith("file://") ? m_Url.Substring(7) : m_Url;
				if (!File.Exists(sPath)) return null;
				Texture2D tex = new Texture2D(0, 0);
				tex.bytes = File.ReadAllBytes(sPath);
				return tex;
			}
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool m_Playing;

		/// <summary>The clip and volume of the last PlayClipAtPoint.</summary>
		public static AudioClip lastClipAtPoint;
		public static float lastVolumeAtPoint;

		public bool isPlaying { get { return m_Playing; } }
		public void Play() { m_Playing = true; }
		public void Stop() { m_Playing = false; }
		public void Pause() { m_Playing = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			lastClipAtPoint = clip;
			lastVolumeAtPoint = volume;
		}
	}

	public class AnimationClip : Object
	{
		public float length;

		public AnimationClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AnimationState
	{
		public string name;
		public float length;
		public float speed = 1f;
		public float normalizedTime;
	}

	/// <summary>Plays one clip at a time; the playing clip's normalizedTime advances each frame.</summary>
	public class Animation : Behaviour
	{
		[SerializeField] List<AnimationClip> m_Clips = new List<AnimationClip>();
		[NonSerialized] Dictionary<string, AnimationState> m_States;
		[NonSerialized] string m_Playing;

		/// <summary>The clip that plays, or null.</summary>
		public string playing { get { return m_Playing; } }
		public bool isPlaying { get { return m_Playing != null; } }

		Dictionary<string, AnimationState> States
		{
			get
			{
				if (m_States != null) return m_States;
				m_States = new Dictionary<string, AnimationState>();
				foreach (AnimationClip clip in m_Clips)
					m_States[clip.name] = new AnimationState { name = clip.name, length = clip.length };
				return m_States;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			m_Clips.Add(clip);
			States[newName] = new AnimationState { name = newName, length = clip.length };
		}

		public AnimationState this[string name] { get { return States.TryGetValue(name, out AnimationState s) ? s : null; } }

		/// <summary>Playing the clip that already plays does not rewind it.</summary>
		public bool Play(string name)
		{
			if (!States.ContainsKey(name)) return false;
			if (m_Playing != name) States[name].normalizedTime = 0f;
			m_Playing = name;
			return true;
		}

		public void CrossFade(string name) { Play(name); }

		public void Stop()
		{
			m_Playing = null;
			foreach (AnimationState s in States.Values) s.normalizedTime = 0f;
		}

		internal void Advance(float deltaTime)
		{
			if (m_Playing == null) return;
			AnimationState s = States[m_Playing];
			s.normalizedTime += s.length > 0f ? deltaTime * s.speed / s.length : 1f;
		}
	}

	/// <summary>A box: center and size in the object's own space, scaled by its scale; not turned.</summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal bool Overlaps(Collider other)
		{
			Vector3 s = transform.localScale, o = other.transform.localScale;
			Vector3 d = transform.position - other.transform.position;
			return Math.Abs(d.x + center.x * s.x - other.center.x * o.x) * 2f < size.x * s.x + other.size.x * o.x
				&& Math.Abs(d.y + center.y * s.y - other.center.y * o.y) * 2f < size.y * s.y + other.size.y * o.y
				&& Math.Abs(d.z + center.z * s.z - other.center.z * o.z) * 2f < size.z * s.z + other.size.z * o.z;
		}
	}

	/// <summary>Move moves the object and stands it on the ground at y = 0, grounded there.</summary>
	public class CharacterController : Collider
	{
		bool m_Grounded = true;

		public bool isGrounded { get { return m_Grounded; } }

		public void Move(Vector3 motion)
		{
			Vector3 v = transform.position + motion;
			m_Grounded = v.y <= 0f;
			if (m_Grounded) v.y = 0f;
			transform.position = v;
		}
	}
}
