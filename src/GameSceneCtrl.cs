/*
 * Moves the game between scenes through an intermediate scene named "Empty" and records where the
 * player has been. LoadingScene stores the target scene and mode in static fields, which survive
 * scene loads, and then loads "Empty". When this component wakes in a new scene, Awake reads those
 * fields: a UI target builds the UI controller and waits for assets before showing the main menu.
 * A fighting target first chains from "Empty" to the real scene, then builds the common controller
 * there. Two static lookup tables map a current scene and a destination to a next scene or to a
 * remembered fighting scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameSceneCtrl : MonoBehaviour
{
	
	/// <summary>
	/// The scene set by the last call to LoadingScene with a fighting mode, computed from the
	/// transition table; it stays Null until then.
	/// </summary>
	public static GameScenes lastFightingScene = GameScenes.Null;
	/// <summary>
	/// Only updated when leaving a fighting scene, so a visit to a UI scene in between does not
	/// overwrite it.
	/// </summary>
	private static GameScenes lastScene;
	private static SceneState lastSceneState;
	
	private static GameScenes currentScene;
	private static SceneState currentSceneState;

	/// <summary>
	/// Save data is loaded again every time this component wakes, before the mode switch below
	/// relies on any of it.
	/// </summary>
	private void Awake()
	{
		GameDataSaveBase.LoadAll();
		// currentSceneState was set by LoadingScene before the level load, since static fields
		// keep their values across scenes.
		switch (currentSceneState) 
		{
			case SceneState.ForUI:
				Instantiate(Resources.Load ("Prefabs/UICtrl"));
				// The string form of StartCoroutine finds the method by name, so renaming
				// WaitingToCloseLoading would stop it from running.
				StartCoroutine("WaitingToCloseLoading");
				StartCoroutine(AssetsManager.getInstance().load());
				break;
			case SceneState.ForFighting:
				// The first wake after LoadingScene happens in "Empty", which only starts loading
				// the target scene; the common controller is built on the second wake, inside the
				// target scene itself.
				if (Application.loadedLevelName == "Empty") { Application.LoadLevelAsync(currentScene.ToString()); break; }
				Instantiate(Resources.Load ("Prefabs/GameCommonCtrl"));
				break;
			default:
				break;
		}

	}

	/// <summary>
	/// Pushes the loading bar to full at the quick speed, then polls every 0.1 seconds until the
	/// bar has finished and AssetsManager reports loaded, and only then hides the loading screen
	/// and shows the main menu.
	/// </summary>
	IEnumerator WaitingToCloseLoading()
	{
		UI_Manage.GetInstance().uiCommon.uiLoading.SetCurrentProgress(LoadingVecolity.quick, 1.0f);
		// Both conditions must hold, so a fast asset load still waits for the bar animation, and a
		// finished bar still waits for the assets.
		while(!UI_Manage.GetInstance().uiCommon.uiLoading.GetLoadingFinished() || !AssetsManager.loaded)
		{
			yield return new WaitForSeconds(0.1f);
		}

		UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Loading);
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MainMenu_Show, null);
	}

	/// <summary>
	/// Every scene change passes through "Empty", so each target scene is reached by a second load
	/// that Awake starts.
	/// </summary>
	public static void LoadingScene(GameScenes scene, SceneState state)
	{
		Debug.Log("+++ GameSceneCtrl.LoadingScene(GameScenes, SceneState) : Void");

		// The outgoing mode is saved before the fields are overwritten; the check below needs it
		// to decide whether the scene being left counts as a fighting scene.
		lastSceneState = currentSceneState;
		if(lastSceneState == SceneState.ForFighting)
			lastScene = currentScene;
		
		currentScene = scene;
		currentSceneState = state;
		
		if(currentSceneState == SceneState.ForFighting)
		{
			// For example, if the last fight was in Canyon and the new target is Cell, the table
			// gives Canyon; if the last fight was in Mine and the target is Forest, it gives Mine.
			lastFightingScene = GetLegalTransition(lastScene, currentScene);
		}
		Application.LoadLevelAsync("Empty"); 
	}
	
	public static GameScenes GetCurrentScene()
	{
		return currentScene;
	}
	
	public static SceneState GetCurrentSceneState()
	{
		return currentSceneState;
	}
	
	/// <summary>
	/// Matching ignores case because the name is lowered first, so "Forest" and "FOREST" both give
	/// Forest; any name not listed gives Null, and a null string throws on ToLower.
	/// </summary>
	public static GameScenes GetSceneFromString(string sceneName)
	{
		switch(sceneName.ToLower())
		{
			case "novicevillage": 	return GameScenes.NoviceVillage;
			case "bar": 		  	return GameScenes.Bar;
			case "canyon":  		return GameScenes.Canyon;
			case "cell": 		 	return GameScenes.Cell;
			case "cemetery": 	 	return GameScenes.Cemetery;
			case "forest": 		 	return GameScenes.Forest;
			case "mine": 		 	return GameScenes.Mine;
			case "forminyui": 		return GameScenes.ForMinYUI;
			
		}
		return GameScenes.Null;
	}
	
	/// <summary>
	/// Any negative ID falls back to NoviceVillage; zero and above are cast straight to the enum
	/// with no range check here.
	/// </summary>
	public static GameScenes GetSceneFromID(int sceneID)
	{
		if(sceneID < 0)
			return GameScenes.NoviceVillage;
		else
			return (GameScenes)sceneID;
	}
	
	
	
	/// <summary>
	/// Returns the next scene on the way from curScene to destScene, or destScene itself when the
	/// two are equal or next to each other. For example, Bar to Mine goes Bar to NoviceVillage,
	/// then Canyon, then Forest, then Mine, one call per step. Any current or target scene not
	/// listed, such as ForMinYUI or Null, leaves the result at Null.
	/// </summary>
	public static GameScenes GetNextScene(GameScenes curScene, GameScenes destScene)
	{
		GameScenes nextScene = GameScenes.Null;
		
		switch(curScene)
		{
		case GameScenes.NoviceVillage: 
		{
			switch(destScene)
			{
			case GameScenes.NoviceVillage: 		nextScene = GameScenes.NoviceVillage;		break;
			case GameScenes.Bar: 		  		nextScene = GameScenes.Bar;		break;
			case GameScenes.Canyon:  			nextScene = GameScenes.Canyon;		break;
			// From NoviceVillage, every scene past the village is reached through Canyon first.
			case GameScenes.Cell: 		 		nextScene = GameScenes.Canyon;		break;
			case GameScenes.Cemetery: 	 		nextScene = GameScenes.Canyon;		break;
			case GameScenes.Forest: 		 	nextScene = GameScenes.Canyon;		break;
			case GameScenes.Mine: 		 		nextScene = GameScenes.Canyon;		break;
			}
		}
		break;
		case GameScenes.Bar: 
		{
			switch(destScene)
			{
			case GameScenes.NoviceVillage: 		nextScene = GameScenes.NoviceVillage;		break;
			case GameScenes.Bar: 		 	 	nextScene = GameScenes.Bar;				break;
			case GameScenes.Canyon:  			nextScene = GameScenes.NoviceVillage;			break;
			case GameScenes.Cell: 		 		nextScene = GameScenes.NoviceVillage;			break;
			case GameScenes.Cemetery: 	 		nextScene = GameScenes.NoviceVillage;			break;
			case GameScenes.Forest: 		 	nextScene = GameScenes.NoviceVillage;			break;
			case GameScenes.Mine: 		 		nextScene = GameScenes.NoviceVillage;			break;
			}
		}
		break;
		case GameScenes.Canyon: 
		{
			switch(destScene)
			{
			case GameScenes.NoviceVillage: 		nextScene = GameScenes.NoviceVillage;			break;
			case GameScenes.Bar: 		 		nextScene = GameScenes.NoviceVillage;				break;
			case GameScenes.Canyon:  			nextScene = GameScenes.Canyon;		break;
			case GameScenes.Cell: 		 		nextScene = GameScenes.Cell;		break;
			case GameScenes.Cemetery: 	 		nextScene = GameScenes.Cemetery;		break;
			case GameScenes.Forest: 		 	nextScene = GameScenes.Forest;		break;
			// Mine is reached from Canyon only through Forest.
			case GameScenes.Mine: 		 		nextScene = GameScenes.Forest;		break;
			}
		}
		break;
		case GameScenes.Cell: 
		{
			switch(destScene)
			{
			// Cell, Cemetery and Forest send every other destination back through Canyon; Mine
			// goes back through Forest.
			case GameScenes.NoviceVillage: 		nextScene = GameScenes.Canyon;		break;
			case GameScenes.Bar: 		  		nextScene = GameScenes.Canyon;		break;
			case GameScenes.Canyon:  			nextScene = GameScenes.Canyon;		break;
			case GameScenes.Cell: 		 		nextScene = GameScenes.Cell;		break;
			case GameScenes.Cemetery: 	 		nextScene = GameScenes.Canyon;		break;
			case GameScenes.Forest: 		 	nextScene = GameScenes.Canyon;		break;
			case GameScenes.Mine: 		 		nextScene = GameScenes.Canyon;		break;
			}
		}
		break;
		case GameScenes.Cemetery: 
		{
			switch(destScene)
			{
			case GameScenes.NoviceVillage: 		nextScene = GameScenes.Canyon;		break;
			case GameScenes.Bar: 		  		nextScene = GameScenes.Canyon;		break;
			case GameScenes.Canyon:  			nextScene = GameScenes.Canyon;		break;
			case GameScenes.Cell: 		 		nextScene = GameScenes.Canyon;		break;
			case GameScenes.Cemetery: 	 		nextScene = GameScenes.Cemetery;		break;
			case GameScenes.Forest: 		 	nextScene = GameScenes.Canyon;		break;
			case GameScenes.Mine: 		 		nextScene = GameScenes.Canyon;		break;
			}
		}
		break;
		case GameScenes.Forest: 
		{
			switch(destScene)
			{
			case GameScenes.NoviceVillage: 		nextScene = GameScenes.Canyon;		break;
			case GameScenes.Bar: 		  		nextScene = GameScenes.Canyon;		break;
			case GameScenes.Canyon:  			nextScene = GameScenes.Canyon;		break;
			case GameScenes.Cell: 		 		nextScene = GameScenes.Canyon;		break;
			case GameScenes.Cemetery: 	 		nextScene = GameScenes.Canyon;		break;
			case GameScenes.Forest: 		 	nextScene = GameScenes.Forest;		break;
			case GameScenes.Mine: 		 		nextScene = GameScenes.Mine;		break;
			}
		}
		break;
		case GameScenes.Mine: 
		{
			switch(destScene)
			{
			case GameScenes.NoviceVillage: 		nextScene = GameScenes.Forest;		break;
			case GameScenes.Bar: 		  		nextScene = GameScenes.Forest;		break;
			case GameScenes.Canyon:  			nextScene = GameScenes.Forest;		break;
			case GameScenes.Cell: 		 		nextScene = GameScenes.Forest;		break;
			case GameScenes.Cemetery: 	 		nextScene = GameScenes.Forest;		break;
			case GameScenes.Forest: 		 	nextScene = GameScenes.Forest;		break;
			case GameScenes.Mine: 		 		nextScene = GameScenes.Mine;		break;

			}
		}
		break;
		}
		
		return nextScene;
	}
	
	
	
	/// <summary>
	/// LoadingScene calls this with the last fighting scene and the new fighting target. The result
	/// is stored in lastFightingScene. Pairs that are not listed, including ForMinYUI and Null on
	/// either side, return Null.
	/// </summary>
	public static GameScenes GetLegalTransition(GameScenes curScene, GameScenes destScene)
	{
		GameScenes legalScene = GameScenes.Null;
		
		switch(curScene)
		{
		case GameScenes.NoviceVillage: 
		{
			switch(destScene)
			{
			case GameScenes.NoviceVillage: 		legalScene = GameScenes.NoviceVillage;		break;
			// Leaving NoviceVillage for Bar or Canyon keeps NoviceVillage as the result.
			case GameScenes.Bar: 		  		legalScene = GameScenes.NoviceVillage;		break;
			case GameScenes.Canyon:  			legalScene = GameScenes.NoviceVillage;		break;
			case GameScenes.Cell: 		 		legalScene = GameScenes.Canyon;		break;
			case GameScenes.Cemetery: 	 		legalScene = GameScenes.Canyon;		break;
			case GameScenes.Forest: 		 	legalScene = GameScenes.Canyon;		break;
			// For any starting scene other than Mine, a target of Mine gives Forest; only Mine to
			// Mine gives Mine.
			case GameScenes.Mine: 		 		legalScene = GameScenes.Forest;		break;
			}
		}
		break;
		case GameScenes.Bar: 
		{
			switch(destScene)
			{
			// From Bar, NoviceVillage and Bar both give Bar, while any target from Canyon onward
			// is resolved as if starting nearer to it.
			case GameScenes.NoviceVillage: 		legalScene = GameScenes.Bar;		break;
			case GameScenes.Bar: 		 	 	legalScene = GameScenes.Bar;				break;
			case GameScenes.Canyon:  			legalScene = GameScenes.NoviceVillage;		break;
			case GameScenes.Cell: 		 		legalScene = GameScenes.Canyon;		break;
			case GameScenes.Cemetery: 	 		legalScene = GameScenes.Canyon;		break;
			case GameScenes.Forest: 		 	legalScene = GameScenes.Canyon;		break;
			case GameScenes.Mine: 		 		legalScene = GameScenes.Forest;		break;
			}
		}
		break;
		case GameScenes.Canyon: 
		{
			switch(destScene)
			{
			case GameScenes.NoviceVillage: 		legalScene = GameScenes.Canyon;		break;
			// For any starting scene other than Bar, a target of Bar gives NoviceVillage.
			case GameScenes.Bar: 		 		legalScene = GameScenes.NoviceVillage;		break;
			case GameScenes.Canyon:  			legalScene = GameScenes.Canyon;		break;
			case GameScenes.Cell: 		 		legalScene = GameScenes.Canyon;		break;
			case GameScenes.Cemetery: 	 		legalScene = GameScenes.Canyon;		break;
			case GameScenes.Forest: 		 	legalScene = GameScenes.Canyon;		break;
			case GameScenes.Mine: 		 		legalScene = GameScenes.Forest;		break;
			}
		}
		break;
		case GameScenes.Cell: 
		{
			switch(destScene)
			{
			case GameScenes.NoviceVillage: 		legalScene = GameScenes.Canyon;		break;
			case GameScenes.Bar: 		  		legalScene = GameScenes.NoviceVillage;		break;
			// Going back to Canyon from Cell, Cemetery or Forest gives the scene being left, and
			// from Mine it gives Forest.
			case GameScenes.Canyon:  			legalScene = GameScenes.Cell;		break;
			case GameScenes.Cell: 		 		legalScene = GameScenes.Cell;		break;
			case GameScenes.Cemetery: 	 		legalScene = GameScenes.Canyon;		break;
			case GameScenes.Forest: 		 	legalScene = GameScenes.Canyon;		break;
			case GameScenes.Mine: 		 		legalScene = GameScenes.Forest;		break;
			}
		}
		break;
		case GameScenes.Cemetery: 
		{
			switch(destScene)
			{
			case GameScenes.NoviceVillage: 		legalScene = GameScenes.Canyon;		break;
			case GameScenes.Bar: 		  		legalScene = GameScenes.NoviceVillage;		break;
			case GameScenes.Canyon:  			legalScene = GameScenes.Cemetery;		break;
			case GameScenes.Cell: 		 		legalScene = GameScenes.Canyon;		break;
			case GameScenes.Cemetery: 	 		legalScene = GameScenes.Cemetery;		break;
			case GameScenes.Forest: 		 	legalScene = GameScenes.Canyon;		break;
			case GameScenes.Mine: 		 		legalScene = GameScenes.Forest;		break;
			}
		}
		break;
		case GameScenes.Forest: 
		{
			switch(destScene)
			{
			case GameScenes.NoviceVillage: 		legalScene = GameScenes.Canyon;		break;
			case GameScenes.Bar: 		  		legalScene = GameScenes.NoviceVillage;		break;
			case GameScenes.Canyon:  			legalScene = GameScenes.Forest;		break;
			case GameScenes.Cell: 		 		legalScene = GameScenes.Canyon;		break;
			case GameScenes.Cemetery: 	 		legalScene = GameScenes.Canyon;		break;
			case GameScenes.Forest: 		 	legalScene = GameScenes.Forest;		break;
			case GameScenes.Mine: 		 		legalScene = GameScenes.Forest;		break;
			}
		}
		break;
		case GameScenes.Mine: 
		{
			switch(destScene)
			{
			case GameScenes.NoviceVillage: 		legalScene = GameScenes.Canyon;		break;
			case GameScenes.Bar: 		  		legalScene = GameScenes.NoviceVillage;		break;
			case GameScenes.Canyon:  			legalScene = GameScenes.Forest;		break;
			case GameScenes.Cell: 		 		legalScene = GameScenes.Canyon;		break;
			case GameScenes.Cemetery: 	 		legalScene = GameScenes.Canyon;		break;
			// Going from Mine back to Forest gives Mine, just as a move from Forest toward Canyon
			// gives Forest.
			case GameScenes.Forest: 		 	legalScene = GameScenes.Mine;		break;
			case GameScenes.Mine: 		 	 	legalScene = GameScenes.Mine;		break;
				
			}
		}
		break;
		}
		
		return legalScene;
	}
	
}
