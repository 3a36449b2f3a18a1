// Stand-in for the Unity engine: Application, Screen, Time, Debug, PlayerPrefs, Input, SystemInfo, settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
		LeftShift = 304, LeftControl = 306, Menu = 319, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
	}

	public static class Application
	{
		internal static string loaded = "", persistent = "";
		/// <summary>
		/// Always Android in this stub, where Unity reports the platform the player actually runs
		/// on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Assets"); } }
		public static string persistentDataPath { get { return persistent; } }
		public static string streamingAssetsPath { get { return "jar:file://" + dataPath + "!/assets"; } }
		public static string temporaryCachePath { get { return Path.Combine(persistent, "cache"); } }
		public static string loadedLevelName { get { return loaded; } }
		public static int loadedLevel { get { return PrefabTable.SceneIndex(loaded); } }
		public static int levelCount { get { return PrefabTable.SceneNames().Count; } }
		public static bool isLoadingLevel { get { return World.pendingLevel != null; } }
		/// <summary>
		/// Always NotReachable here, so any check for a network finds none; Unity reports the
		/// device's real connection.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isMobilePlatform { get { return true; } }
		public static string version { get { return "1.1.2"; } }
		public static string unityVersion { get { return "4.6.9f1"; } }
		public static string bundleIdentifier { get { return "com.cowboy.hunter"; } }
		public static void LoadLevel(string name) { World.pendingLevel = name; World.pendingOp = null; }
		public static void LoadLevel(int index) { LoadLevel(SceneName(index)); }
		public static AsyncOperation LoadLevelAsync(string levelName) { var op = new AsyncOperation(); World.pendingLevel = levelName; World.pendingOp = op; return op; }
		public static AsyncOperation LoadLevelAsync(int index) { return LoadLevelAsync(SceneName(index)); }
		public static void LoadLevelAdditive(string name) { PrefabTable.BuildScene(name); }
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName) { var op = new AsyncOperation(); World.nextFrame.Add(() => { PrefabTable.BuildScene(levelName); op.done = true; }); return op; }
		static string SceneName(int index) { List<string> n = PrefabTable.SceneNames(); return index >= 0 && index < n.Count ? n[index] : "Level" + index; }
		public static void Quit() { EngineRuntime.QuitRequested = true; }
		/// <summary>
		/// OpenURL and CaptureScreenshot do nothing in this stub; Unity opens the address or writes
		/// the screenshot file.
		/// </summary>
		public static void OpenURL(string url) { }
		public static void CaptureScreenshot(string filename) { }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 1280 by 720 and SetResolution ignores its arguments, unlike
		/// Unity, which reports and changes the real display.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static float dpi { get { return 320f; } }
		public static bool fullScreen { get; set; } = true;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static bool showCursor { get; set; }
		public static void SetResolution(int width, int height, bool fullscreen) { }
	}
	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Time
	{
		internal const float Frame = 1f / 30f;
		static float scale = 1f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get { return Frame; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float realtimeSinceStartup { get; private set; }
		public static float unscaledTime { get { return realtimeSinceStartup; } }
		/// <summary>
		/// fixedTime simply equals time here, while in Unity it advances in fixedDeltaTime steps.
		/// </summary>
		public static float fixedTime { get { return time; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float maximumDeltaTime { get; set; } = 0.333f;
		public static int frameCount { get; private set; }
		public static float timeSinceLevelLoad { get { return time - levelStart; } }
		internal static float levelStart;
		public static float timeScale { get { return scale; } set { scale = Mathf.Max(0f, value); } }
		internal static void Reset() { time = deltaTime = realtimeSinceStartup = levelStart = 0; frameCount = 0; scale = 1f; }
		/// <summary>
		/// Each frame counts as exactly 1/30 s, unlike Unity, which measures elapsed time and caps
		/// deltaTime at maximumDeltaTime (unused here); at timeScale 0.5, deltaTime is 1/60 while
		/// realtimeSinceStartup still gains 1/30.
		/// </summary>
		internal static void Advance() { frameCount++; deltaTime = Frame * scale; time += deltaTime; realtimeSinceStartup += Frame; }
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }
		static void Write(string kind, object message) { EngineRuntime.LogSink?.Invoke("[" + kind + "] " + (message != null ? message.ToString() : "Null")); }
		public static void Log(object message) { Write("Log", message); }
		public static void Log(object message, Object context) { Write("Log", message); }
		public static void LogWarning(object message) { Write("Warning", message); }
		public static void LogWarning(object message, Object context) { Write("Warning", message); }
		public static void LogError(object message) { Write("Error", message); }
		public static void LogError(object message, Object context) { Write("Error", message); }
		public static void LogException(Exception exception) { Write("Exception", Trim(exception)); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		// The exception with its stack down to the engine's reflective call.
		static string Trim(Exception e)
		{
			return e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", (e.StackTrace ?? "").Split('\n').Select(l => l.TrimEnd()).TakeWhile(l => !l.Contains(" System.Reflection.") && !l.Contains("InvokeStub_")));
		}
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
		public static void Break() { }
	}

	// Kept in memory, written as JSON to <persistentDataPath>/PlayerPrefs.json on Save() and at quit.
	public static class PlayerPrefs
	{
		class Store { public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>(); public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>(); public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>(); }
		static Store s = new Store();
		static string File_ { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		internal static void Load()
		{
			s = File.Exists(File_) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(File_)) : new Store();
		}
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(File_, JsonSerializer.Serialize(s));
		}
		static void Remove(string key) { s.ints.Remove(key); s.floats.Remove(key); s.strings.Remove(key); }
		public static void SetInt(string key, int value) { Remove(key); s.ints[key] = value; }
		public static void SetFloat(string key, float value) { Remove(key); s.floats[key] = value; }
		public static void SetString(string key, string value) { Remove(key); s.strings[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return s.ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { float v; return s.floats.TryGetValue(key, out v) ? v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return s.strings.TryGetValue(key, out v) ? v : defaultValue; }
		public static bool HasKey(string key) { return s.ints.ContainsKey(key) || s.floats.ContainsKey(key) || s.strings.ContainsKey(key); }
		public static void DeleteKey(string key) { Remove(key); }
		public static void DeleteAll() { s = new Store(); }
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	// Keys come from the start (EngineRuntime.KeyDown): down for exactly one frame, up the frame after.
	public static class Input
	{
		static HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static Vector2? landing, touch; // a finger that lands, and the frame it began in
		internal static void Reset() { pending.Clear(); down.Clear(); up.Clear(); landing = touch = null; }
		internal static void Press(KeyCode k) { pending.Add(k); }
		internal static void Touched(Vector2 position) { landing = position; }
		internal static void NextFrame() { up = down; down = pending; pending = new HashSet<KeyCode>(); touch = landing; landing = null; }
		static KeyCode Parse(string name) { KeyCode k; return Enum.TryParse(name.Replace(" ", ""), true, out k) ? k : KeyCode.None; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// GetKey is true only on the frame GetKeyDown is, since no key is held longer; in Unity it
		/// stays true for as long as the key is down.
		/// </summary>
		public static bool GetKey(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }
		public static bool GetKey(string name) { return GetKey(Parse(name)); }
		public static bool GetKeyUp(string name) { return GetKeyUp(Parse(name)); }
		public static bool anyKey { get { return down.Count > 0; } }
		public static bool anyKeyDown { get { return down.Count > 0; } }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && touch.HasValue; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return touch.HasValue ? 1 : 0; } }
		/// <summary>
		/// touches is always empty even when touchCount is 1, and GetTouch ignores its index and
		/// always gives a Began touch; in Unity the array holds one entry per touch.
		/// </summary>
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Touch GetTouch(int index) { return new Touch { position = touch ?? Vector2.zero, phase = TouchPhase.Began, tapCount = 1 }; }
		public static bool multiTouchEnabled { get; set; } = true;
		/// <summary>
		/// A fixed reading, as of a device lying flat with its screen up; Unity reads the
		/// accelerometer.
		/// </summary>
		public static Vector3 acceleration { get { return new Vector3(0, 0, -1); } }
		public static float GetAxis(string axisName) { return 0f; }
		public static float GetAxisRaw(string axisName) { return 0f; }
		public static bool GetButton(string buttonName) { return false; }
		public static bool GetButtonDown(string buttonName) { return false; }
		public static bool GetButtonUp(string buttonName) { return false; }
		public static void ResetInputAxes() { }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Fixed device details in this stub; Unity reports those of the device it runs on.
		/// </summary>
		public static string deviceUniqueIdentifier { get { return "headless-0000000000000001"; } }
		public static string deviceModel { get { return "Headless Android"; } }
		public static string deviceName { get { return "headless"; } }
		public static string operatingSystem { get { return "Android OS 4.4.2 / API-19"; } }
		public static int systemMemorySize { get { return 2048; } }
		public static int graphicsMemorySize { get { return 512; } }
		public static int processorCount { get { return 4; } }
		public static string graphicsDeviceName { get { return "Headless"; } }
		public static bool supportsVibration { get { return true; } }
	}

	public static class QualitySettings
	{
		static int level = 2;
		public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = Mathf.Clamp(index, 0, 5); }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { SetQualityLevel(index); }
		public static float shadowDistance { get; set; } = 40f;
		public static int antiAliasing { get; set; }
		public static int vSyncCount { get; set; } = 1;
		public static int pixelLightCount { get; set; } = 1;
	}

	public static class RenderSettings
	{
		public static bool fog { get; set; }
		public static Color fogColor { get; set; } = Color.gray;
		public static float fogDensity { get; set; } = 0.01f;
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; } = 300f;
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
		public static Material skybox { get; set; }
	}

	public static class Handheld
	{
		public static void Vibrate() { }
	}
}
