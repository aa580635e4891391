// Stand-in for the Unity engine's player loop, not Unity itself. The host (the example or a test)
// registers scene builders and steps frames. Awake and OnEnable run as an object becomes active.
// A frame runs Start, Update, the trigger step, coroutines, animations, OnGUI and the Destroys
// that are due; Application.LoadLevel takes effect at its end. A coroutine that yields a WWW
// resumes once its load has finished, a frame later.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
		static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int iBuildDepth;
		static string sPendingScene;

		/// <summary>Seconds of game time per frame, before Time.timeScale.</summary>
		public static float frameLength = 0.02f;
		public static string sceneName { get; private set; }
		/// <summary>Set by Application.Quit; the host's loop ends.</summary>
		public static bool quit;
		/// <summary>Every exception a script threw; each is also written to standard error.</summary>
		public static readonly List<Exception> exceptions = new List<Exception>();

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		/// <summary>Builds objects as a scene load does: Awake runs once all of them exist.</summary>
		public static void Build(Action builder)
		{
			iBuildDepth++;
			try { builder(); }
			finally { iBuildDepth--; }
			if (iBuildDepth == 0) AwakeAll(LiveObjects());
		}

		/// <summary>Marks an object as a prefab: not live, only copied by Instantiate.</summary>
		public static GameObject Asset(GameObject go)
		{
			go.isAsset = true;
			return go;
		}

		/// <summary>Destroys every object not kept with DontDestroyOnLoad and builds the named scene.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.root.gameObject.dontDestroyOnLoad) DestroyNow(go);
			sceneName = name;
			Build(scenes[name]);
		}

		internal static void RequestScene(string name) { sPendingScene = name; }

		/// <summary>Destroys every object, kept ones too, and sets the clock, input and screen back.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear();
			destroys.Clear();
			exceptions.Clear();
			sPendingScene = sceneName = null;
			quit = false;
			touching.Clear();
			Time.timeScale = 1f;
			Time.time = Time.deltaTime = 0f;
			Input.Reset();
			Screen.width = 1024;
			Screen.height = 768;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameLength); i > 0 && !quit; i--) Frame();
		}

		public static void Frame()
		{
			Time.deltaTime = frameLength * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour s in scripts)
				if (!s.started && Runs(s))
				{
					s.started = true;
					Call(s, "Start", null);
				}
			foreach (MonoBehaviour s in scripts)
				if (s.started && Runs(s)) Call(s, "Update", null);
			Triggers();
			foreach (MonoBehaviour s in scripts)
			{
				foreach (Coroutine co in s.coroutines.ToArray())
					if (co.iStartFrame != Time.frameCount) Resume(co);
				s.coroutines.RemoveAll(co => co.done);
			}
			foreach (GameObject go in LiveObjects())
				if (go.activeInHierarchy && go.animation != null && go.animation.enabled) go.animation.Advance(Time.deltaTime);
			foreach (MonoBehaviour s in scripts)
				if (s.started && Runs(s)) Call(s, "OnGUI", null);
			foreach (KeyValuePair<float, Object> d in destroys.ToArray())
				if (d.Key <= Time.time)
				{
					destroys.Remove(d);
					DestroyNow(d.Value);
				}
			Input.EndFrame();
			Time.frameCount++;
			if (sPendingScene != null)
			{
				string sName = sPendingScene;
				sPendingScene = null;
				LoadScene(sName);
			}
		}

		/// <summary>The physics step: each active collider of an object with a CharacterController, or
		/// of its children, against every other active collider; in the first frame that two boxes
		/// overlap, and again only after they were apart, OnTriggerEnter goes to both objects.</summary>
		static void Triggers()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in LiveObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider col) colliders.Add(col);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider body in colliders.FindAll(c => c is CharacterController))
			{
				List<GameObject> tree = new List<GameObject>();
				Collect(body.gameObject, tree);
				foreach (Collider a in colliders.FindAll(c => tree.Contains(c.gameObject)))
					foreach (Collider b in colliders)
						if (!tree.Contains(b.gameObject) && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy
							&& a.Overlaps(b) && now.Add((a, b)) && !touching.Contains((a, b)))
						{
							a.gameObject.SendMessage("OnTriggerEnter", b);
							b.gameObject.SendMessage("OnTriggerEnter", a);
						}
			}
			touching = now;
		}

		static bool Runs(MonoBehaviour s) { return s.enabled && !s.destroyed && s.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in LiveObjects())
				foreach (Component c in go.components)
					if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		internal static List<GameObject> LiveObjects() { return objects.FindAll(go => go.isLive); }

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Added(Component c)
		{
			if (iBuildDepth == 0 && c is MonoBehaviour mb && c.gameObject.isLive && c.gameObject.activeInHierarchy) Awake(mb);
		}

		internal static void ActiveChanged(GameObject go)
		{
			List<GameObject> tree = new List<GameObject>();
			Collect(go, tree);
			if (!go.activeInHierarchy)
			{
				foreach (GameObject g in tree)
					foreach (Component c in g.components)
						if (c is MonoBehaviour mb) mb.StopAllCoroutines();
			}
			else if (iBuildDepth == 0 && go.isLive) AwakeAll(tree, true);
		}

		static void Collect(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform child in go.transform.children) Collect(child.gameObject, tree);
		}

		static void AwakeAll(List<GameObject> list, bool bActivated = false)
		{
			foreach (GameObject go in list)
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour mb && (bActivated || !mb.awoken)) Awake(mb);
		}

		/// <summary>Awake once, when the script is first active; OnEnable each time it becomes active.</summary>
		static void Awake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake", null);
			}
			if (mb.enabled) Call(mb, "OnEnable", null);
		}

		internal static void Resume(Coroutine co)
		{
			while (!co.done && Time.time >= co.fWaitUntil && (co.load == null || co.load.isDone))
			{
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
				{
					co.done = true;
					return;
				}
				IEnumerator e = co.stack.Peek();
				bool bMore;
				try { bMore = e.MoveNext(); }
				catch (Exception ex)
				{
					Report(ex);
					co.done = true;
					return;
				}
				if (!bMore)
				{
					co.stack.Pop();
					co.done = co.stack.Count == 0;
					continue;
				}
				if (e.Current is IEnumerator nested)
				{
					co.stack.Push(nested);
					continue;
				}
				if (e.Current is WaitForSeconds wait) co.fWaitUntil = Time.time + wait.seconds;
				co.load = e.Current as WWW;
				return;
			}
		}

		/// <summary>Calls the named method, private ones too, with no argument or with one.</summary>
		internal static void Call(Component c, string methodName, object value)
		{
			(Type, string, Type) key = (c.GetType(), methodName, value == null ? null : value.GetType());
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						ParameterInfo[] p = mi.GetParameters();
						if (mi.Name == methodName && (p.Length == 0 || (p.Length == 1 && value != null && p[0].ParameterType.IsInstanceOfType(value))))
						{
							if (m == null || p.Length == 1) m = mi;
						}
					}
				methods[key] = m;
			}
			if (m == null) return;
			try
			{
				// A Start (or other message) written as a coroutine runs as one.
				if (m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException ex) { Report(ex.InnerException); }
		}

		static void Report(Exception ex)
		{
			exceptions.Add(ex);
			Console.Error.WriteLine(ex);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj != null) destroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				go.destroyed = true;
				go.transform.parent = null;
				objects.Remove(go);
				return;
			}
			Component comp = (Component)obj;
			if (comp is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy", null);
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			throw new ArgumentException("No component type " + name);
		}

		/// <summary>Copies an object with its children, components and serialized field values;
		/// references inside the copied hierarchy point to the copy.</summary>
		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy;
			iBuildDepth++;
			try
			{
				copy = CloneTree(original, null, map);
				copy.name = original.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component src && !(src is Transform)) CopyFields(src, pair.Value, map);
				if (position.HasValue) copy.transform.position = position.Value;
				if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			}
			finally { iBuildDepth--; }
			if (iBuildDepth == 0)
			{
				List<GameObject> tree = new List<GameObject>();
				Collect(copy, tree);
				AwakeAll(tree);
			}
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject dst = new GameObject(src.name);
			dst.tag = src.tag;
			dst.SetActive(src.activeSelf);
			dst.transform.parent = parent;
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.localScale = src.transform.localScale;
			dst.transform.rotation = src.transform.rotation;
			map[src] = dst;
			map[src.transform] = dst.transform;
			foreach (Component c in src.components)
				if (!(c is Transform)) map[c] = dst.AddComponent(c.GetType());
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, dst.transform, map);
			return dst;
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
						f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null || value is Delegate) return null;
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			Type t = value.GetType();
			if (t.IsValueType || value is string) return value;
			if (value is Array a)
			{
				Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list)
			{
				IList copy = (IList)Activator.CreateInstance(t);
				foreach (object e in list) copy.Add(CopyValue(e, map));
				return copy;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false))
			{
				object copy = Activator.CreateInstance(t, true);
				CopyFields(value, copy, map);
				return copy;
			}
			return value;
		}
	}
}
