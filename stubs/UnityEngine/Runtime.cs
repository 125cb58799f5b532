// Stand-in for Unity 4's runtime services (Time, Debug, Screen, Input, Application, PlayerPrefs)
// and for its player loop (EngineLoop, which is not a Unity API: it is what the host program calls
// to run frames). Not the engine: frames are fixed 1/60 s steps so runs repeat; PlayerPrefs live in
// one file in the folder that GAME_DATA_DIR names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return 1f / 60; } }
	}

	public static class Debug
	{
		public static void Log(object message) { EngineLoop.Write(message); }
		public static void LogError(object message) { EngineLoop.Write("Error: " + message); }
	}

	public static class Screen
	{
		public static int width { get { return EngineLoop.screenWidth; } }
		public static int height { get { return EngineLoop.screenHeight; } }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
	}

	public static class Application
	{
		public static string dataPath { get { return EngineLoop.DataDir; } }

		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url + " (no browser here)"); }

		public static void Quit() { EngineLoop.QuitRequested = true; Debug.Log("Application.Quit"); }

		// No renderer: the screenshot is an empty placeholder file.
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.Combine(dataPath, filename);
			// The auto test names a subfolder (Snaps/); the capture must not throw into its coroutine.
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, new byte[0]);
			Debug.Log("Application.CaptureScreenshot: " + filename + " (no renderer: empty file)");
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(EngineLoop.DataDir, "PlayerPrefs.txt"); } }

		// Loads the file of the current data folder, again whenever the folder setting changes.
		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null && loadedFrom == FilePath) return values;
				loadedFrom = FilePath;
				values = new Dictionary<string, object>();
				if (File.Exists(loadedFrom))
					foreach (var line in File.ReadAllLines(loadedFrom))
					{
						var p = line.Split('\t');
						if (p.Length != 3) continue;
						string key = Unescape(p[0]), v = Unescape(p[2]);
						values[key] = p[1] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : (object)v;
					}
				return values;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Save()
		{
			Directory.CreateDirectory(EngineLoop.DataDir);
			var lines = Values.Select(kv => Escape(kv.Key) + "\t" + (kv.Value is int ? "i" : "s") + "\t"
				+ Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
			File.WriteAllLines(FilePath, lines);
		}
	}

	/// <summary>
	/// The player loop that Unity runs and the host program drives: Start once before an object's
	/// first Update, then FixedUpdate, Update, coroutines and OnGUI each frame on active objects,
	/// Destroy at the end of the frame. An exception in a script is logged and kept in Errors, and
	/// the other scripts go on, as in Unity. Not a Unity API.
	/// </summary>
	public static class EngineLoop
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly HashSet<KeyCode> keysToRelease = new HashSet<KeyCode>();
		internal static double time;
		internal static int screenWidth = Setting("SCREEN_WIDTH", 640), screenHeight = Setting("SCREEN_HEIGHT", 960);

		public static int FrameCount { get; private set; }
		public static bool QuitRequested { get; set; }
		public static readonly List<string> Errors = new List<string>();
		public static readonly List<string> Log = new List<string>();
		public static bool Echo = true;

		// The folder of PlayerPrefs, screenshots and Application.dataPath.
		public static string DataDir
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				return string.IsNullOrEmpty(dir) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "match3-game") : dir;
			}
		}

		static int Setting(string name, int fallback) { return int.TryParse(Environment.GetEnvironmentVariable(name), out int v) ? v : fallback; }

		public static void SetScreen(int width, int height) { screenWidth = width; screenHeight = height; }

		public static IEnumerable<GameObject> RootObjects { get { return objects.Where(o => !o.destroyed && o.transform.parent == null).ToArray(); } }

		internal static void Write(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Log.Add(line);
			if (Log.Count > 5000) Log.RemoveRange(0, 1000);
			if (Echo) Console.Error.WriteLine(line);
		}

		// A key press: down in the next frame, up in the one after.
		public static void PressKey(KeyCode key) { Input.down.Add(key); keysToRelease.Add(key); }

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static void Register(MonoBehaviour b) { behaviours.Add(b); }

		internal static void QueueDestroy(Object obj) { if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj); }

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}

		// Calls a message on a script; an exception is logged and kept, and the frame goes on.
		internal static void Call(MonoBehaviour b, string name, object arg, bool withArg)
		{
			var m = FindMethod(b.GetType(), name);
			if (m == null) return;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { withArg ? arg : null } : null);
				if (result is IEnumerator e && name == "Start") StartCoroutine(b, e, name);
			}
			catch (TargetInvocationException ex) { Fail(b, name, ex.InnerException); }
		}

		static void Fail(MonoBehaviour b, string name, Exception ex)
		{
			string msg = b.GetType().Name + "." + name + " on '" + b.gameObject.name + "': " + ex;
			Errors.Add(msg);
			Write("Exception: " + msg);
		}

		// Awake for the scripts of an object and its children once they are active.
		internal static void Awaken(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour b && !b.awoken) { b.awoken = true; Call(b, "Awake", null, false); }
			foreach (Transform child in go.transform) Awaken(child.gameObject);
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.gameObject.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, routine = routine, methodName = name, startFrame = FrameCount };
			Step(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (var co in coroutines)
				if (co.owner == owner && co.methodName == name) co.done = true;
		}

		static void Step(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
			}
			catch (Exception ex) { co.done = true; Fail(co.owner, co.methodName ?? "coroutine", ex); return; }
			co.waitFor = co.routine.Current;
			if (co.waitFor is WaitForSeconds w) co.resumeAt = time + w.seconds - 1e-6;
		}

		static bool Ready(Coroutine co)
		{
			switch (co.waitFor)
			{
				case WaitForSeconds _: return time >= co.resumeAt;
				case WWW www: www.Wait(); return true;
				case Coroutine inner: return inner.done;
				default: return true;
			}
		}

		public static void Frame()
		{
			FrameCount++;
			time += Time.deltaTime;
			foreach (var b in behaviours.ToArray())
				if (Live(b) && !b.started) { b.started = true; Call(b, "Start", null, false); }
			Send("FixedUpdate");
			Send("Update");
			foreach (var co in coroutines.ToArray())
			{
				if (co.done || co.startFrame == FrameCount) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (Ready(co)) Step(co);
			}
			coroutines.RemoveAll(c => c.done);
			Send("OnGUI");
			foreach (var k in keysToRelease.ToArray())
			{
				if (Input.down.Remove(k)) { Input.up.Add(k); continue; }
				Input.up.Remove(k);
				keysToRelease.Remove(k);
			}
			DestroyQueued();
		}

		static void Send(string message)
		{
			foreach (var b in behaviours.ToArray())
				if (b.started && Live(b)) Call(b, message, null, false);
		}

		static void DestroyQueued()
		{
			while (destroyQueue.Count > 0)
			{
				var batch = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (var o in batch) DestroyNow(o);
			}
			behaviours.RemoveAll(b => b.destroyed);
			objects.RemoveAll(o => o.destroyed);
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				if (go.transform.parent != null) go.transform.parent.DetachChild(go.transform);
				foreach (var c in go.components) c.destroyed = true;
				go.destroyed = true;
			}
			else if (o is Transform t) DestroyNow(t.gameObject);
			else if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else o.destroyed = true;
		}

		public static void RunFrames(int n) { for (int i = 0; i < n && !QuitRequested; i++) Frame(); }

		// Destroys every object and clears the loop's state, so a new scene can be built.
		public static void Reset()
		{
			foreach (var o in objects.ToArray()) DestroyNow(o);
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear();
			Input.down.Clear(); Input.up.Clear(); keysToRelease.Clear();
			Errors.Clear(); Log.Clear();
			time = 0; FrameCount = 0; QuitRequested = false;
		}
	}
}
