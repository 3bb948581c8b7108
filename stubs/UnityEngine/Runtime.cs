// Stand-in for Unity's engine (UnityEngine): time, screen, input, settings, the application, and the
// player loop that Unity runs (Host: the few calls that a program playing Unity's part uses to drive it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// fixedDeltaTime is fixed at Unity's default of 0.02 s and cannot be set. deltaTime is a
	/// steady 0.02 s scaled by timeScale rather than the measured frame time.
	/// </summary>
	public static class Time
	{
		public static float timeScale = 1;
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float deltaTime { get { return Host.inFixedStep ? fixedDeltaTime : 0.02f * timeScale; } }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720 screen, whatever the window.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public enum KeyCode { None, UpArrow, DownArrow, LeftArrow, RightArrow, Escape, C, Z, X }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		internal static List<Touch> touches = new List<Touch>();
		public static Vector3 acceleration;
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static bool GetKeyDown(string name)
		{
			KeyCode key;
			return Enum.TryParse(name, true, out key) && GetKeyDown(key);
		}
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
	}

	public enum SystemLanguage { English, Russian, Unknown }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) { Host.requestedLevel = index; }
		/// <summary>
		/// Only raises the flag that Host.Quitting reads; nothing stops running.
		/// </summary>
		public static void Quit() { Host.quit = true; }
		public static SystemLanguage systemLanguage
		{
			get
			{
				// Read from the current culture rather than the operating system. Any language but
				// Russian or English is Unknown, where Unity names many more.
				switch (CultureInfo.CurrentCulture.TwoLetterISOLanguageName)
				{
					case "ru": return SystemLanguage.Russian;
					case "en": return SystemLanguage.English;
					default: return SystemLanguage.Unknown;
				}
			}
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	// What OnGUI drew: kind, rect (pixels from the top left), text, its style's background, value.
	public class DrawnControl
	{
		public string kind, text, background;
		public Rect rect;
		public float value;
		public override string ToString() { return string.Format("{0} {1} \"{2}\" {3} {4}", kind, rect, text, background ?? "-", value); }
	}

	// The player loop: a frame of 0.02 s, scenes built by the builders registered for their index.
	public static class Host
	{
		public static Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		public static List<DrawnControl> Drawn = new List<DrawnControl>();
		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.values; } }
		public static bool Quitting { get { return quit; } }
		public static IEnumerable<GameObject> Objects { get { return objects; } }
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static bool building, inFixedStep, quit;
		internal static int requestedLevel = -1;
		internal static Vector2? click;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void Reset()
		{
			objects.Clear(); doomed.Clear(); Drawn.Clear(); PlayerPrefs.values.Clear(); Physics.contacts.Clear();
			Input.held.Clear(); Input.pressed.Clear(); Input.touches.Clear(); Input.acceleration = Vector3.zero;
			Time.timeScale = 1; Time.timeSinceLevelLoad = Time.realtimeSinceStartup = 0;
			AudioListener.volume = 1; quit = false; requestedLevel = -1; click = null;
			// Unity seeds its Random differently on each run; here every reset seeds it with 1, so
			// runs repeat exactly.
			Random.rng = new System.Random(1);
		}

		// Drops every scene object and builds the scene anew.
		public static void Load(int level)
		{
			objects.Clear(); doomed.Clear(); Physics.contacts.Clear();
			requestedLevel = -1;
			building = true;
			try { Scenes[level](); } finally { building = false; }
			Application.loadedLevel = level;
			Time.timeSinceLevelLoad = 0;
			foreach (MonoBehaviour m in All<MonoBehaviour>()) Call(m, "Awake");
		}

		// The components of a type on the scene's objects, in scene order.
		internal static List<T> All<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is T) list.Add((T)c);
			return list;
		}

		// Marks an object and its children as a prefab: it never runs and is never found; only its copies run.
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		public static void Click(float x, float y) { click = new Vector2(x, y); }
		public static void Key(KeyCode key, bool down)
		{
			if (down && Input.held.Add(key)) Input.pressed.Add(key);
			if (!down) Input.held.Remove(key);
		}
		public static void Touch(Vector2? position)
		{
			Input.touches.Clear();
			if (position != null) Input.touches.Add(new Touch { position = position.Value });
		}
		public static void Tilt(float x) { Input.acceleration = new Vector3(x, Input.acceleration.y, Input.acceleration.z); }

		public static void Frame()
		{
			Starts();
			// Exactly one FixedUpdate and one physics step of 0.02 s run per frame whenever time
			// runs, however small timeScale is, whereas Unity runs fixed steps as scaled time
			// builds up.
			if (Time.timeScale > 0)
			{
				inFixedStep = true;
				foreach (Component c in Live()) Call(c, "FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				inFixedStep = false;
			}
			foreach (Component c in Live()) Call(c, "Update");
			foreach (Component c in Live()) Call(c, "LateUpdate");
			foreach (EventType e in new[] { EventType.Layout, EventType.Repaint })
			{
				Event.current.type = e;
				Drawn = new List<DrawnControl>();
				foreach (Component c in Live()) Call(c, "OnGUI");
			}
			foreach (Component c in Live())
			{
				Camera cam = c.GetComponent<Camera>();
				if (cam != null && cam.enabled) Call(c, "OnPostRender");
			}
			click = null;
			Input.pressed.Clear();
			foreach (Object o in doomed.ToArray()) Remove(o);
			doomed.Clear();
			Time.timeSinceLevelLoad += Time.deltaTime;
			Time.realtimeSinceStartup += 0.02f;
			if (requestedLevel >= 0) Load(requestedLevel);
		}

		// Start runs before a behaviour's first update; objects made by a Start are started in the same pass.
		static void Starts()
		{
			for (int i = 0; i < objects.Count; i++)
				foreach (Component c in objects[i].components.ToArray())
				{
					MonoBehaviour m = c as MonoBehaviour;
					if (m != null && m.enabled && !m.started && !m.gameObject.destroyed) { m.started = true; Call(m, "Start"); }
				}
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour m = c as MonoBehaviour;
					if (m != null && m.enabled && m.started && !go.destroyed) yield return m;
				}
		}

		internal static void Call(Component c, string method, object arg = null)
		{
			string key = c.GetType().FullName + "." + method;
			MethodInfo mi;
			if (!methods.TryGetValue(key, out mi))
				methods[key] = mi = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (mi != null) mi.Invoke(c, mi.GetParameters().Length == 0 ? null : new[] { arg });
		}

		// A message to every enabled behaviour of an object, as for collisions and triggers.
		internal static void Send(GameObject go, string method, object arg)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) Call(c, method, arg);
		}

		internal static void Attach(GameObject go, Component c)
		{
			c.gameObject = go;
			go.components.Add(c);
		}

		static void Remove(Object o)
		{
			GameObject go = o as GameObject;
			if (go != null)
			{
				go.destroyed = true;
				objects.Remove(go);
				foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
			}
			else if (o is Component) ((Component)o).gameObject.components.Remove((Component)o);
		}

		// Unity's serialized defaults: a public array or list left null is empty, a public GUIStyle is new.
		internal static void Defaults(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType == typeof(GUIStyle) || IsList(f.FieldType)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
		}

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		// A deep copy of the hierarchy: public fields copied as Unity's serializer would, references into
		// the copied hierarchy pointed at the copy, then Awake on the copy.
		internal static Object Copy(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject root = Clone(src, null, map);
			root.name = src.name + "(Clone)";
			foreach (KeyValuePair<object, object> p in map.ToArray())
				if (p.Key is Component && !(p.Key is Transform))
					foreach (FieldInfo f in p.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
						f.SetValue(p.Value, CopyValue(f.GetValue(p.Key), map));
			if (position != null)
			{
				root.transform.position = position.Value;
				root.transform.rotation = rotation;
			}
			if (!building)
				foreach (object c in map.Values)
					if (c is MonoBehaviour) Call((Component)c, "Awake");
			return (Object)map[original];
		}

		static GameObject Clone(GameObject s, Transform parent, Dictionary<object, object> map)
		{
			GameObject d = new GameObject(s.name) { tag = s.tag };
			map[s] = d;
			map[s.transform] = d.transform;
			d.transform.parent = parent;
			d.transform.localPosition = s.transform.localPosition;
			d.transform.localRotation = s.transform.localRotation;
			foreach (Component c in s.components)
				if (!(c is Transform))
				{
					Component n = (Component)Activator.CreateInstance(c.GetType());
					Attach(d, n);
					map[c] = n;
				}
			foreach (Transform child in s.transform.children) Clone(child.gameObject, d.transform, map);
			return d;
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			object mapped;
			if (v == null) return null;
			if (map.TryGetValue(v, out mapped)) return mapped;
			Type t = v.GetType();
			if (t.IsValueType || v is string || v is Object) return v;
			if (v is GUIStyle) return new GUIStyle((GUIStyle)v);
			if (t.IsArray)
			{
				Array a = (Array)v, n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			if (IsList(t))
			{
				System.Collections.IList n = (System.Collections.IList)Activator.CreateInstance(t);
				foreach (object e in (System.Collections.IList)v) n.Add(CopyValue(e, map));
				return n;
			}
			if (!Attribute.IsDefined(t, typeof(SerializableAttribute))) return v;
			object copy = Activator.CreateInstance(t);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public)) f.SetValue(copy, CopyValue(f.GetValue(v), map));
			return copy;
		}
	}
}
