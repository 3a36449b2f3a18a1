using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the start does: a fresh world on a data folder, scene Empty, the loading's frames.
static class Game
{
	public static string Boot(string data = null)
	{
		data = data ?? Path.Combine(Path.GetTempPath(), "cowboy-test-" + Guid.NewGuid().ToString("N"));
		EngineRuntime.Start(data);
		GameDataSaveBase.HasLoaded = false;
		GameSceneCtrl.LoadingScene(GameScenes.Null, SceneState.ForUI);
		EngineRuntime.Run(6f);
		return data;
	}

	// A tap on the object, as NGUI's UICamera sends it.
	public static void Tap(string path)
	{
		Assert.NotNull(EngineRuntime.FindByPath(path));
		Program.Touch(path, "OnClick", null);
		EngineRuntime.Run(1f);
	}

	public static bool Shown<T>() where T : MonoInstance<T>
	{
		return MonoInstance<T>.instance != null && MonoInstance<T>.instance.gameObject.activeInHierarchy;
	}
}
