// Stand-in for the game engine's player loop (not the engine itself): the lifecycle of behaviours,
// frames, coroutines, invokes, messages by name, level loads and the Application, Time, Screen,
// Input, PlayerPrefs, Debug and GUI calls that src/ makes. Members marked HOST are for the program
// that plays the engine's part (example/ and the tests).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingLevel;
		static AsyncOperation pendingOperation;
		static int frameCount;

		/// <summary>HOST: told the name of each level the game loads, after the old level is gone, to build its objects.</summary>
		public static Action<string> levelBuilder;

		/// <summary>HOST: the last level loaded.</summary>
		public static string loadedLevel;

		/// <summary>HOST: exceptions the game's code threw; the engine logs them and goes on.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string invoke;
			public float due;
			public int frame;
		}

		/// <summary>HOST: a clean engine with no objects, saved data read from prefsPath.</summary>
		public static void Reset(string prefsPath)
		{
			foreach (GameObject go in objects.ToArray()) Destroy(go);
			routines.Clear();
			errors.Clear();
			pendingLevel = null;
			pendingOperation = null;
			loadedLevel = null;
			levelBuilder = null;
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.Reset();
			Screen.width = 480;
			Screen.height = 320;
			// Random always starts from seed 1 here, so every run gets the same numbers; Unity
			// seeds it differently at each start.
			Random.rng = new System.Random(1);
			PlayerPrefs.Open(prefsPath);
			PoolManager.Pools.Clear();
		}

		/// <summary>HOST: runs one frame of the given length.</summary>
		public static void Frame(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Running())
			{
				if (b.started || !Runs(b)) continue;
				b.started = true;
				if (Call(b, "Start", null) is IEnumerator start) StartCoroutine(b, start);
			}
			// FixedUpdate and Rigidbody steps run once per frame with the frame's deltaTime, and
			// not at all when that is zero; Unity runs them on a fixed timestep, zero or more
			// times per frame.
			if (Time.deltaTime > 0)
			{
				Each("FixedUpdate");
				foreach (Rigidbody body in LiveComponents(typeof(Rigidbody))) body.Step(Time.deltaTime);
			}
			Each("Update");
			foreach (Routine r in routines.ToArray()) Resume(r);
			Each("LateUpdate");
			Each("OnGUI");
			if (pendingLevel != null) LoadPending();
			Input.EndFrame();
		}

		/// <summary>HOST: activates a new level's objects as a loaded level is: all are active before the first Awake.</summary>
		public static void Activate(List<GameObject> level)
		{
			foreach (GameObject go in level) go.activeSelf = true;
			foreach (GameObject go in level)
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) if (!(c is MonoBehaviour b && b.awoken)) Awaken(c);
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components) if (c is MonoBehaviour b && b.enabled) list.Add(b);
			return list;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Running()) if (b.started && Runs(b)) Call(b, message, null);
		}

		internal static List<Component> LiveComponents(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			return found;
		}

		/// <summary>Calls a method by name on a behaviour, private ones too; one with no parameter ignores the value.</summary>
		internal static object Call(MonoBehaviour b, string name, object[] args)
		{
			MethodInfo method = Find(b.GetType(), name);
			// A behaviour without the named method is skipped silently; Unity's SendMessage logs
			// an error when no component receives a message, unless told not to require a
			// receiver.
			if (method == null) return null;
			try
			{
				return method.Invoke(b, method.GetParameters().Length == 0 ? null : args ?? new object[1]);
			}
			catch (TargetInvocationException e)
			{
				errors.Add(e.InnerException);
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			methods[key] = found;
			return found;
		}

		internal static void Send(GameObject go, string name, object[] args)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed) Call(b, name, args);
		}

		internal static void Awaken(Component c)
		{
			if (!(c is MonoBehaviour b)) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
		}

		internal static void Activation(GameObject go, bool nowActive)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (nowActive) Awaken(c);
				else if (c is MonoBehaviour b && b.awoken && b.enabled) Call(b, "OnDisable", null);
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Activation(child.gameObject, nowActive);
		}

		static void Destroy(GameObject go)
		{
			if (go.destroyed) return;
			if (go.activeInHierarchy) Activation(go, false);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
		}

		static void LoadPending()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.root.gameObject.keep) Destroy(go);
			loadedLevel = level;
			if (levelBuilder != null) levelBuilder(level);
			// LoadLevelAsync completes at the end of the frame it was called in, just like
			// LoadLevel; Unity loads asynchronously over later frames.
			if (pendingOperation != null) pendingOperation.isDone = true;
			pendingOperation = null;
		}

		internal static void LoadLevel(string name, AsyncOperation operation)
		{
			pendingLevel = name;
			pendingOperation = operation;
		}

		internal static void Quit()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b) Call(b, "OnApplicationQuit", null);
			// Quit only calls OnApplicationQuit and saves prefs, and the program goes on running;
			// in Unity's player, Quit closes the application.
			PlayerPrefs.Save();
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
		}

		internal static void Invoke(MonoBehaviour owner, string name, float seconds)
		{
			routines.Add(new Routine { owner = owner, invoke = name, due = Time.time + seconds, frame = frameCount });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string name)
		{
			routines.RemoveAll(r => r.owner == owner && r.invoke == name);
		}

		static void Resume(Routine r)
		{
			if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
			{
				routines.Remove(r);
				return;
			}
			if (frameCount <= r.frame || Time.time < r.due) return;
			if (r.body is IEnumerator body && body.Current is AsyncOperation op && !op.isDone) return;
			if (r.invoke != null)
			{
				routines.Remove(r);
				Call(r.owner, r.invoke, null);
			}
			else if (!Step(r)) routines.Remove(r);
		}

		/// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
		static bool Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return false;
			}
			catch (Exception e)
			{
				errors.Add(e);
				Console.Error.WriteLine(e);
				return false;
			}
			r.frame = frameCount;
			r.due = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			return true;
		}

		internal static Object Clone(Object original, bool keepActive)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			copy.transform.localPosition = source.transform.position;
			copy.transform.localRotation = source.transform.rotation;
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			if (keepActive) copy.SetActive(source.activeSelf);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.activeSelf = map.Count > 0 && source.activeSelf;
			go.tag = source.tag;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component made = (Component)Activator.CreateInstance(c.GetType());
				go.Attach(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children)
			{
				Transform childCopy = CopyTree(child.gameObject, map).transform;
				childCopy.parentT = go.transform;
				go.transform.children.Add(childCopy);
			}
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			// Only public fields are copied; Unity's Instantiate also copies private fields marked
			// SerializeField.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					f.SetValue(to, MapValue(f.GetValue(from), map));
		}

		static object MapValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(MapValue(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(MapValue(item, map));
				return copy;
			}
			return value;
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.LoadLevel(name, null); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation operation = new AsyncOperation();
			Engine.LoadLevel(name, operation);
			return operation;
		}

		/// <summary>
		/// OpenURL only prints the address.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		public static void Quit() { Engine.Quit(); }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 320;
		public static ScreenOrientation orientation;
	}

	public static class iPhoneSettings
	{
		public static bool screenCanDarken = true;
	}

	public static class Input
	{
		/// <summary>HOST sets the device's tilt and the pointer's position in screen pixels.</summary>
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		static bool held, wentDown;
		static readonly List<KeyCode> keys = new List<KeyCode>();

		/// <summary>
		/// Only button 0 is ever down in this stub, held from SetMouseButton(true) until
		/// SetMouseButton(false).
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && wentDown; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		/// <summary>HOST: holds or releases the mouse button (a touch); going down counts for the next frame.</summary>
		public static void SetMouseButton(bool down)
		{
			wentDown = down && !held;
			held = down;
		}

		/// <summary>HOST: a key that goes down in the next frame.</summary>
		public static void PressKey(KeyCode key) { keys.Add(key); }

		internal static void EndFrame()
		{
			wentDown = false;
			keys.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			held = false;
			acceleration = new Vector3(0, 0, -1);
			mousePosition = Vector3.zero;
		}
	}

	public static class PlayerPrefs
	{
		static string path = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		/// <summary>HOST: the file that the saved data is read from and written to on Quit.</summary>
		public static void Open(string file)
		{
			path = file;
			values = new Dictionary<string, object>();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] part = line.Split('\t', 3);
				if (part[0] == "i") values[part[1]] = int.Parse(part[2], CultureInfo.InvariantCulture);
				else if (part[0] == "f") values[part[1]] = float.Parse(part[2], CultureInfo.InvariantCulture);
				else values[part[1]] = part[2];
			}
		}

		internal static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				lines.Add(type + "\t" + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(path, lines);
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null) Open(path);
				return values;
			}
		}

		static T Get<T>(string key, T missing) { return Values.TryGetValue(key, out object v) && v is T t ? t : missing; }

		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class GUI
	{
		static Vector2 Pointer { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			// True on the frame the button goes down inside the rectangle, and the style is
			// ignored; Unity's GUI.Button reports a click when the button is released.
			return Input.GetMouseButtonDown(0) && position.Contains(Pointer);
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (!Input.GetMouseButton(0) || !position.Contains(Pointer)) return value;
			return leftValue + (Pointer.x - position.x) / position.width * (rightValue - leftValue);
		}

		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which draws the image.
		/// </summary>
		public static void Label(Rect position, Texture image) { }
	}
}
