// Stand-in for the Unity engine: the runtime entry for the start (stubs/UnityPlayer) and the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class EngineRuntime
	{
		public const int FramesPerSecond = 30;
		// Where Debug.Log lines go ("[Log] msg", "[Warning] msg", "[Error] msg", "[Exception] ..."); stdout by default.
		public static Action<string> LogSink = Console.WriteLine;
		// Set by Application.Quit.
		public static bool QuitRequested { get; internal set; }

		// A fresh world: everything destroyed (DontDestroyOnLoad objects too), time, input, caches and prefabs reset, PlayerPrefs read from the folder.
		public static void Start(string persistentDataPath)
		{
			World.Reset();
			Resources.Reset(); Prefabs.Reset(); Physics.Reset(); Time.Reset(); Input.Reset(); Random.Reset();
			Application.persistent = Path.GetFullPath(persistentDataPath);
			Caching.Load();
			Application.loaded = "";
			Directory.CreateDirectory(Application.persistent);
			PlayerPrefs.Load();
			QuitRequested = false;
		}
		public static void LoadScene(string name) { World.pendingLevel = null; World.LoadLevel(name); }
		public static void Frame() { World.Frame(); }
		// Input reaches scripts after the Start() of those enabled since the last frame, as in a frame's Update.
		public static void StartPending() { World.RunStarts(); }
		public static void Run(float seconds) { int n = Mathf.CeilToInt(seconds * FramesPerSecond - 0.001f); for (int i = 0; i < n; i++) World.Frame(); }
		// The key is down during the next frame.
		public static void KeyDown(KeyCode key) { Input.Press(key); }
		// A finger lands at the screen position: a touch that began, and the mouse button down, during the next frame.
		public static void TouchDown(Vector2 position) { Input.Touched(position); }
		public static void Pause(bool paused) { World.SendAll("OnApplicationPause", paused, true); }
		// The player leaves the app: paused first, then quit, as Android's player does.
		public static void Quit() { Pause(true); World.SendAll("OnApplicationQuit", null, false); PlayerPrefs.Save(); }

		public static IEnumerable<GameObject> RootObjects { get { return World.SceneObjects().Where(g => g.transform.parent == null && g.activeInHierarchy).ToList(); } }
		// Names that stand twice among siblings get "#2", "#3"... so that each path is one object's.
		public static string PathOf(GameObject go)
		{
			string p = NameOf(go.transform);
			for (Transform t = go.transform.parent; t != null; t = t.parent) p = NameOf(t) + "/" + p;
			return p;
		}
		static string NameOf(Transform t)
		{
			int k = 1;
			if (t.parent != null) foreach (Transform s in t.parent) { if (s == t) break; if (s.name == t.name) k++; }
			return k > 1 ? t.name + "#" + k : t.name;
		}
		// An object active in the hierarchy, by its '/'-separated path from a root, or by the end of its path (an object's name alone) when only one matches.
		public static GameObject FindByPath(string path)
		{
			path = path.Trim('/');
			List<GameObject> active = World.SceneObjects().Where(g => g.activeInHierarchy).ToList();
			GameObject exact = active.FirstOrDefault(g => PathOf(g) == path);
			if (exact != null) return exact;
			List<GameObject> ends = active.Where(g => PathOf(g).EndsWith("/" + path)).ToList();
			return ends.Count == 1 ? ends[0] : null;
		}
	}
}
