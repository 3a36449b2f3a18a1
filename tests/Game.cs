using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the start does: a fresh world on a data folder, scene Empty, the loading's frames.
static class Game
{
	// The saved data's statics, the HUD's held input (a button or the stick still down), the find stage's count and the SDK stand-in's switches, as a new process has them.
	static readonly Dictionary<FieldInfo, object> fresh = new[] { typeof(GameDataSave), typeof(InputPool), typeof(MissionData), typeof(Adunion4Unity) }
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral).ToDictionary(f => f, f => f.GetValue(null));

	public static string Boot(string data = null)
	{
		// A new folder per boot keeps each test's saved data apart. Passing the folder of an
		// earlier boot restarts the game on that save.
		data = data ?? Path.Combine(Path.GetTempPath(), "cowboy-test-" + Guid.NewGuid().ToString("N"));
		EngineRuntime.Start(data);
		// A new process: the statics as the game's start finds them, before they are read.
		foreach (var f in fresh) f.Key.SetValue(null, f.Value);
		// These collections live in statics or on the dispatcher's singleton, so each would carry
		// the last test's entries into this one unless cleared.
		foreach (object c in new[] { typeof(GameCtrl).GetField("listTimeScale", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null),
			typeof(BaseEntity).GetField("s_dEntities", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null),
			typeof(MessageDispatcher).GetField("m_lDelayed", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MessageDispatcher.Instance),
			typeof(GameSceneDownload).GetField("wwwCEs", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null) })
			c.GetType().GetMethod("Clear").Invoke(c, null);
		// Reset before the loading scene starts, as the statics above are.
		GameDataSaveBase.HasLoaded = false;
		GameSceneCtrl.LoadingScene(GameScenes.Null, SceneState.ForUI);
		EngineRuntime.Run(6f);
		NonTaskAnimalOriData deer = NonTaskAnimalLoader.GetNonTaskAnimalOriData(0);
		deer.earliest_time_hour = 0; // the village's deer out at whatever hour the test runs (by day they are, 6 to 20)
		deer.latest_time_hour = 23;
		return data;
	}

	// A tap on the object, as NGUI's UICamera sends it.
	public static void Tap(string path)
	{
		// A hidden or wrong path fails the test here, before the tap.
		Assert.NotNull(EngineRuntime.FindByPath(path));
		Program.Touch(path, "OnClick", null);
		EngineRuntime.Run(1f);
	}

	// A finger held down on the object, moved by (dx, dy), or lifted, as the start's press/drag/release.
	public static void Press(string path, bool down)
	{
		// Press and Drag step no frames, so the caller runs them.
		Program.Touch(path, "OnPress", down);
	}

	public static void Drag(string path, float dx, float dy)
	{
		Program.Touch(path, "OnDrag", new Vector2(dx, dy));
	}

	// Boot, then the main menu's Start: the fighting scene with its HUD.
	public static string StartFight(string data = null)
	{
		data = Boot(data);
		Tap("buttonStart");
		EngineRuntime.Run(10f);
		CloseDailyWindows();
		return data;
	}

	// A returning player's save (the tutorial played, plus EXTRA ints such as ",\"Gold_Name\":500"), then the fight.
	public static void Returning(string extra = "")
	{
		string data = Path.Combine(Path.GetTempPath(), "cowboy-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data);
		// The extra pairs are added after the last pair inside "ints", so each must open with a
		// comma. An empty string leaves the object whole.
		File.WriteAllText(Path.Combine(data, "PlayerPrefs.json"), "{\"ints\":{\"HasPlayedTutorial_Name\":1,\"TutorialHasRideHorse_Name\":1,"
			+ "\"TutorialMapFinshed_Name\":1,\"TutorialStoreFinshed_Name\":1,\"PlayerHasBurn_Name\":1" + extra + "}}");
		StartFight(data);
	}

	// The day's VIP and seven-day windows that a fight's start may show, closed as a player does.
	public static void CloseDailyWindows()
	{
		// Either window, both or neither may be up, so each is tapped only if found.
		foreach (string daily in new[] { "UI_SevenDaily/buttonBack", "UI_VipWindow/buttonBack" })
			if (EngineRuntime.FindByPath(daily) != null) Tap(daily);
	}

	public static string Text(string path)
	{
		return EngineRuntime.FindByPath(path).GetComponent<UILabel>().text;
	}

	public static bool Shown<T>() where T : MonoInstance<T>
	{
		// False both before the instance exists and while its object is inactive.
		return MonoInstance<T>.instance != null && MonoInstance<T>.instance.gameObject.activeInHierarchy;
	}
}
