// Stand-in for the Unity engine's runtime services (Time, Input, Screen, Application,
// PlayerPrefs, the script attributes), not Unity itself. The host sets the input of a frame;
// PlayerPrefs keeps its values in a file whose place is the UNITY_PLAYERPREFS setting, and
// Application.dataPath is the UNITY_DATAPATH setting, by default the program's own folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>The frame length times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode
	{
		None = 0,
		Tab = 9,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Mouse0 = 323,
	}

	/// <summary>The host says which keys and mouse buttons are down in a frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static bool GetMouseButton(int button) { return held.Contains(KeyCode.Mouse0 + button) || pressed.Contains(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return pressed.Contains(KeyCode.Mouse0 + button); }

		/// <summary>Host: the key or mouse button goes down in the next frame and is up after it.</summary>
		public static void Press(KeyCode key) { pressed.Add(key); }

		/// <summary>Host: the key or mouse button stays down from the next frame until released.</summary>
		public static void Hold(KeyCode key, bool down)
		{
			if (down) held.Add(key);
			else held.Remove(key);
		}

		internal static void EndFrame() { pressed.Clear(); }

		internal static void Reset()
		{
			pressed.Clear();
			held.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		public static string dataPath
		{
			get { return Environment.GetEnvironmentVariable("UNITY_DATAPATH") ?? AppContext.BaseDirectory.TrimEnd('/', '\\'); }
		}

		public static string loadedLevelName { get { return Engine.sceneName; } }

		public static void LoadLevel(string name) { Engine.RequestScene(name); }

		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		public static void Quit() { Engine.quit = true; }
	}

	/// <summary>Values live in memory; Save writes them to the file and the first use reads it back.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> m_Values;

		static string sPath
		{
			get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (m_Values != null) return m_Values;
				m_Values = new Dictionary<string, object>();
				if (File.Exists(sPath))
					foreach (string sLine in File.ReadAllLines(sPath))
					{
						string[] part = sLine.Split('\t', 3);
						if (part[0] == "i") m_Values[part[1]] = int.Parse(part[2], CultureInfo.InvariantCulture);
						if (part[0] == "f") m_Values[part[1]] = float.Parse(part[2], CultureInfo.InvariantCulture);
						if (part[0] == "s") m_Values[part[1]] = Uri.UnescapeDataString(part[2]);
					}
				return m_Values;
			}
		}

		/// <summary>Host: forgets the values in memory, as a restart does; the next use reads the file.</summary>
		public static void Reload() { m_Values = null; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static int GetInt(string key) { return Values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return Values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static string GetString(string key) { return Values.TryGetValue(key, out object v) && v is string s ? s : ""; }

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Values)
			{
				if (kv.Value is int i) lines.Add("i\t" + kv.Key + "\t" + i.ToString(CultureInfo.InvariantCulture));
				if (kv.Value is float f) lines.Add("f\t" + kv.Key + "\t" + f.ToString("R", CultureInfo.InvariantCulture));
				if (kv.Value is string s) lines.Add("s\t" + kv.Key + "\t" + Uri.EscapeDataString(s));
			}
			File.WriteAllLines(sPath, lines);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
