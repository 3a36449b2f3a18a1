/*
 * Pools the minimap icon components. GenerateMiniMapHints takes an icon of the requested type from
 * unusedHints, or instantiates the matching prefab, then parents it under this transform and
 * passes it its parameters. The removal methods hide icons and move them from usedHints back to
 * unusedHints for reuse, so each icon sits in one list at a time. Show switches visibility for the
 * whole set according to MiniMapUIParam and the tutorial flag. SetHintsActive and GetIconList work
 * directly on the icons that are currently assigned.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_MiniMap_IconCtrl : MonoBehaviour {

	public Transform localRadius;										//小三角位置
	
	public GameObject PrefabParents;								    //小图标预制父物体
	public GameObject MissionMainPosHintsPrefab;						//主线任务位置预制
	public GameObject MissionBranchPosHintsPrefab;						//支线任务位置预制
	public GameObject EnemyPosHintsPrefab;								//敌人位置预制
	public GameObject DropItemPosHintsPrefab;							//掉物位置预制
	public GameObject ArrivePosHintsPrefab;								//到达位置预制
	
	public GameObject ShootPracticeHintsPrefab;							//射击练习位置预制
	public GameObject DartHintsPrefab;									//飞镖练习预制
	public GameObject QuickDrawHintsPrefab;								//拔先练习位置预制
	public GameObject TwentyOneHintsPrefab;								//21点位置预制
	public GameObject RideHorseHintsPrefab;								//骑马位置预制

	/// <summary>
	/// Icons handed out by GenerateMiniMapHints and not yet removed. GetIconList returns this same
	/// list object, so callers see later changes to it.
	/// </summary>
	private List<UI_MiniMap_Icon> usedHints = new List<UI_MiniMap_Icon>();
	/// <summary>
	/// Hidden icons kept for reuse. GetHintsObject searches this list by type before it creates any
	/// new prefab instance.
	/// </summary>
	private List<UI_MiniMap_Icon> unusedHints = new List<UI_MiniMap_Icon>();
	
	//显示微缩地图上的icon
	public void Show(MiniMapUIParam miniParam)
	{
		// Deactivates the whole PrefabParents tree so the objects under it stay hidden whenever
		// the icons are shown.
		PrefabParents.SetActiveRecursively(false);
		
		// Pooled icons are switched off even when ShowIcons is true, so only assigned icons can
		// appear.
		for(int i = 0; i < unusedHints.Count; i++){
			unusedHints[i].SetActive(false);
		}
		
		//show ShowIcon_Prefab
		if(miniParam.ShowIcons){
			for(int i = 0; i < usedHints.Count; i++){
				usedHints[i].SetActive(true);
			}
		}
		else{
			// When icons are not wanted, the whole controller object is deactivated instead of
			// each icon. Every assigned icon is parented under it, so they all disappear with it.
			gameObject.SetActiveRecursively(false);
		}
		
		//when player not finished tutorial.
		if(!GameDataSave.HasPlayedTutorial){
			// Before the tutorial has been played, the main mission icon with no follow target is
			// switched off after the loop above turned it on. Only the first such icon in
			// usedHints is affected.
			SetHintsActive(MiniMapHintsType.MissionMainPos, null, false);
		}
	}
	
	//hide all hints
	public void Hide()
	{
		for(int i = 0; i < usedHints.Count; i++){
			usedHints[i].Hide();
		}
	}

	public void GenerateMiniMapHints(MiniMapHintsParam param)
	{
		// The icon joins usedHints while inactive. Its own Show then receives this controller and
		// the parameters.
		UI_MiniMap_Icon hintsObj = GetHintsObject(param.hintsType);
		
		hintsObj.SetActive(false);
		usedHints.Add(hintsObj);
		
		// Reparenting and resetting the local position and scale gives both reused and new
		// instances the same starting placement under this controller, whatever they held before.
		hintsObj.transform.parent = transform;
		hintsObj.transform.localPosition = Vector3.zero;
		hintsObj.transform.localScale = Vector3.one;
			
		hintsObj.Show(this, param);
	}

	//get hints obj from arrayList.
	private UI_MiniMap_Icon GetHintsObject(MiniMapHintsType hintType)
	{
		// The first pooled icon of the same type is reused. It is removed from unusedHints so the
		// caller now owns it.
		for(int i = 0; i < unusedHints.Count; i++){
			if(unusedHints[i].hintsType == hintType){
				UI_MiniMap_Icon hintsObj = unusedHints[i];
				unusedHints.RemoveAt(i);
				return hintsObj;
			}
		}
		
		GameObject hints;
		// With no pooled match, the prefab for the type is instantiated at the prefab's own
		// position and rotation. A type without a case here gets null.
		switch(hintType){		
		case MiniMapHintsType.EnemyPos:
			hints = Instantiate(EnemyPosHintsPrefab, EnemyPosHintsPrefab.transform.position, EnemyPosHintsPrefab.transform.rotation) as GameObject;
			return hints.GetComponent<UI_MiniMap_Icon>();
			
		case MiniMapHintsType.DropItem:
			hints = Instantiate(DropItemPosHintsPrefab, DropItemPosHintsPrefab.transform.position, DropItemPosHintsPrefab.transform.rotation) as GameObject;
			return hints.GetComponent<UI_MiniMap_Icon>();
		case MiniMapHintsType.MissionMainPos:
			hints = Instantiate(MissionMainPosHintsPrefab, MissionMainPosHintsPrefab.transform.position, MissionMainPosHintsPrefab.transform.rotation) as GameObject;
			return hints.GetComponent<UI_MiniMap_Icon>();
		case MiniMapHintsType.MissionBranchPos:
			hints = Instantiate(MissionBranchPosHintsPrefab, MissionBranchPosHintsPrefab.transform.position, MissionBranchPosHintsPrefab.transform.rotation) as GameObject;
			return hints.GetComponent<UI_MiniMap_Icon>();
		case MiniMapHintsType.ArrivePos:
			hints = Instantiate(ArrivePosHintsPrefab, ArrivePosHintsPrefab.transform.position, ArrivePosHintsPrefab.transform.rotation) as GameObject;
			return hints.GetComponent<UI_MiniMap_Icon>();
		case MiniMapHintsType.Dart:
			hints = Instantiate(DartHintsPrefab, DartHintsPrefab.transform.position, DartHintsPrefab.transform.rotation) as GameObject;
			return hints.GetComponent<UI_MiniMap_Icon>();
		case MiniMapHintsType.QuickDraw:
			hints = Instantiate(QuickDrawHintsPrefab, QuickDrawHintsPrefab.transform.position, QuickDrawHintsPrefab.transform.rotation) as GameObject;
			return hints.GetComponent<UI_MiniMap_Icon>();
		case MiniMapHintsType.RideHorse:
			hints = Instantiate(RideHorseHintsPrefab, RideHorseHintsPrefab.transform.position, RideHorseHintsPrefab.transform.rotation) as GameObject;
			return hints.GetComponent<UI_MiniMap_Icon>();
		case MiniMapHintsType.ShootPractice:
			hints = Instantiate(ShootPracticeHintsPrefab, ShootPracticeHintsPrefab.transform.position, ShootPracticeHintsPrefab.transform.rotation) as GameObject;
			return hints.GetComponent<UI_MiniMap_Icon>();
		case MiniMapHintsType.TwentyOne:
			hints = Instantiate(TwentyOneHintsPrefab, TwentyOneHintsPrefab.transform.position, TwentyOneHintsPrefab.transform.rotation) as GameObject;
			return hints.GetComponent<UI_MiniMap_Icon>();
		}
		
		//kill warning
		return null;
	}

	#region remove hints
	/// <summary>
	/// Matches on type and on the exact followTarget, so the default null target matches only icons
	/// that have no follow target. Only the first match is removed unless isClearAll is set. Then
	/// i-- re-checks the element that shifted down. For example, with [A,B,C] where A and B match,
	/// removing A at 0 sets i to -1, and the loop brings it back to 0 to test B.
	/// </summary>
	public void DestroyHint(MiniMapHintsType type, Transform target = null, bool isClearAll = false)  //默变是清除第一个符合的
	{
		for(int i = 0; i < usedHints.Count; i++){
			if(usedHints[i].hintsType == type && target == usedHints[i].followTarget){
				usedHints[i].Hide();
				unusedHints.Add(usedHints[i]);
				usedHints.RemoveAt(i);
				if(!isClearAll){
					break;
				}
				i--;
			}
		}
	}

	/// <summary>
	/// Matches on type and ID, and moves only the first matching icon back to the pool.
	/// </summary>
	public void DestroyHint(MiniMapHintsType type, int ID)
	{
		for(int i = 0; i < usedHints.Count; i++){
			if(usedHints[i].hintsType == type && ID == usedHints[i].ID){
				usedHints[i].Hide();
				unusedHints.Add(usedHints[i]);
				usedHints.RemoveAt(i);
				break;
			}
		}
	}

	/// <summary>
	/// Only the main and branch mission types are handled; any other type does nothing. Every icon
	/// with the given mission ID is hidden and pooled, and i-- keeps the index on the shifted
	/// element.
	/// </summary>
	public void DestroyMissionHint(MiniMapHintsType type, int missionID)
	{
		switch(type){
		case MiniMapHintsType.MissionMainPos:
		case MiniMapHintsType.MissionBranchPos:
			for(int i = 0; i < usedHints.Count; i++){
				if(usedHints[i].hintsType == type && usedHints[i].ID == missionID){
					usedHints[i].Hide();
					unusedHints.Add(usedHints[i]);
					usedHints.RemoveAt(i);
					i--;
				}
			}	
			break;
		}
	}

	//目前只用于删除任务图标
	public bool ContainMissionHint(MiniMapHintsType type, int missionID)
	{
		// Returns false for any type other than the two mission types, even if a matching icon
		// exists.
		switch(type){
		case MiniMapHintsType.MissionMainPos:
		case MiniMapHintsType.MissionBranchPos:
			for(int i = 0; i < usedHints.Count; i++){
				if(usedHints[i].hintsType == type && usedHints[i].ID == missionID){
					return true;
				}
			}	
			break;
		}
		
		return false;
	}

	public void DestroyAllHints()
	{
		// Hides every assigned icon first, then moves the whole list into the pool in one step.
		for(int i = 0; i < usedHints.Count; i++){
			usedHints[i].Hide();
		}
		unusedHints.AddRange(usedHints);
		usedHints.Clear();
	}

	#endregion remove hints
	
	//set the icon of target 's hints.
	public void SetHintsActive(MiniMapHintsType type, Transform target = null, bool enable = true)
	{
		// Uses the same type and exact-target match as DestroyHint, and changes only the first
		// matching icon.
		for(int i = 0; i < usedHints.Count; i++){
			if(usedHints[i].hintsType == type && target == usedHints[i].followTarget){
				usedHints[i].SetActive(enable);
				break;
			}
		}
	}

	public List<UI_MiniMap_Icon> GetIconList()
	{
		// Returns the live list, not a copy. Adding or removing through it bypasses the pool
		// bookkeeping.
		return usedHints;
	}
}
