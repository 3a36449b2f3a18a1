// The start: a console program doing the Unity player's part (data folders, first scene, frames, typed commands).
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	static int Main(string[] args)
	{
		string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cowboy-data");
		string file = null;
		for (int i = 0; i < args.Length; i++)
			if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
			else file = args[i];

		EngineRuntime.Start(data);
		UnityEngine.Random.seed = Environment.TickCount; // each launch draws anew, as Unity's player does
		bool built = Type.GetType("GameSceneCtrl, Assembly-CSharp") != null;
		if (!built) Console.WriteLine("The game's boot class GameSceneCtrl is not built yet");
		EngineRuntime.LoadScene("Empty");
		EngineRuntime.Run(0.2f);

		TextReader input = file != null ? File.OpenText(file) : Console.In;
		string line;
		while (!EngineRuntime.QuitRequested && (line = input.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "" || line.StartsWith("#")) continue;
			if (file != null) Console.WriteLine("> " + line);
			string[] p = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			string rest = line.Substring(p[0].Length).Trim();
			if (p[0] == "quit") break;
			switch (p[0])
			{
				case "tap": Touch(rest, "OnClick", null); break;
				case "press": Touch(rest, "OnPress", true); break;
				case "release": Touch(rest, "OnPress", false); break;
				case "drag":
					float dx, dy;
					if (p.Length < 4 || !float.TryParse(p[p.Length - 2], out dx) || !float.TryParse(p[p.Length - 1], out dy)) { Console.WriteLine("usage: drag PATH DX DY"); break; }
					Touch(string.Join(" ", p.Skip(1).Take(p.Length - 3)), "OnDrag", new Vector2(dx, dy));
					break;
				case "key":
					KeyCode k;
					if (!Enum.TryParse(rest, true, out k)) { Console.WriteLine("Unknown key: " + rest); break; }
					EngineRuntime.KeyDown(k);
					EngineRuntime.Frame();
					break;
				case "wait":
					float n = 1f;
					if (rest != "" && !float.TryParse(rest, out n)) { Console.WriteLine("usage: wait [SECONDS]"); break; }
					EngineRuntime.Run(n);
					break;
				case "screen": PrintScreen(); break;
				default: Console.WriteLine("Unknown command: " + p[0]); break;
			}
		}
		EngineRuntime.Quit();
		return built ? 0 : 2;
	}

	static Vector3 finger; // where a held finger is
	// What NGUI's UICamera does: the touch at the object, then the message to it.
	public static void Touch(string path, string message, object arg)
	{
		EngineRuntime.StartPending();
		GameObject go = EngineRuntime.FindByPath(path);
		if (go == null) { Console.WriteLine("No active object at " + path); return; }
		UIButton b = go.GetComponent<UIButton>();
		if (b != null && !b.isEnabled) { Console.WriteLine(path + ": the button is disabled"); return; }
		Camera cam = Camera.allCameras.FirstOrDefault(c => c.GetComponent<UICamera>() != null && (c.cullingMask & (1 << go.layer)) != 0);
		Vector3 pos = cam != null ? cam.WorldToScreenPoint(go.transform.position) : new Vector3(Screen.width / 2, Screen.height / 2, 0);
		if (message == "OnPress" && (bool)arg) finger = pos; // pressed on the object, moved by drags, lifted there
		else if (message == "OnDrag") pos = finger += (Vector3)(Vector2)arg;
		else if (message == "OnPress") pos = finger;
		if (message == "OnClick") { EngineRuntime.TouchDown(pos); EngineRuntime.Frame(); } // a tap's finger lands a frame before its click
		UICamera.currentTouch = new UICamera.MouseOrTouch { pos = pos, delta = arg is Vector2 ? (Vector2)arg : Vector2.zero };
		if (arg == null) go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		EngineRuntime.Frame();
	}

	// The active UI: each root, its windows (panels), and the labels, sprites and buttons a player sees.
	static void PrintScreen()
	{
		Action<string> log = EngineRuntime.LogSink;
		EngineRuntime.LogSink = null; // the shown texts' lookups in the translation table log their debug lines: left out of the print
		foreach (GameObject root in EngineRuntime.RootObjects)
		{
			Console.WriteLine("[" + root.name + "]");
			foreach (Transform t in root.GetComponentsInChildren<Transform>())
			{
				string path = EngineRuntime.PathOf(t.gameObject);
				if (t.GetComponent<UIPanel>() != null || t.GetComponents<MonoBehaviour>().Any(c => c is UIBase && !c.GetType().Name.EndsWith("_Creator"))) Console.WriteLine("  window " + path);
				UILabel l = t.GetComponent<UILabel>();
				if (l != null && l.enabled && !string.IsNullOrEmpty(l.text)) Console.WriteLine("    label  " + path + " \"" + l.processedText + "\"");
				UISprite s = t.GetComponent<UISprite>();
				if (s != null && s.enabled && !string.IsNullOrEmpty(s.spriteName)) Console.WriteLine("    sprite " + path + " " + s.spriteName);
				UIButton b = t.GetComponent<UIButton>();
				if (b != null) Console.WriteLine("    button " + path + (b.isEnabled ? "" : " (disabled)"));
			}
		}
		EngineRuntime.LogSink = log;
	}
}
