/*
 * Pools the health bars that float over enemies, keeping bars in use in bloodList and returned
 * bars in UnusedList for reuse. Bars are looked up by the enemy Transform they follow, so callers
 * pass that Transform to update, show, hide or return a bar.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UI_PlayingUI_BloodFactory : MonoBehaviour 
{
	public UI_PlayingUI_BloodFollow BloodPrefab;
	
	List<UI_PlayingUI_BloodFollow> bloodList = new List<UI_PlayingUI_BloodFollow>();
	List<UI_PlayingUI_BloodFollow> UnusedList = new List<UI_PlayingUI_BloodFollow>();
	
	public void GenerateEnemyBlood(Transform target)
	{
		this.gameObject.active = true;
		
		UI_PlayingUI_BloodFollow follow = null;
		if (UnusedList.Count > 0)
		{
			// Reuses the most recently returned bar before creating a new one.
			follow = UnusedList[UnusedList.Count - 1];
			UnusedList.RemoveAt(UnusedList.Count - 1);
		}
		else
		{
			follow = UnityEngine.Object.Instantiate(BloodPrefab) as UI_PlayingUI_BloodFollow;
		}
		
		// New or reused bars start hidden; the bar shows itself once it receives health below the
		// maximum.
		follow.gameObject.SetActiveRecursively(false);
		follow.transform.parent = this.transform;
		follow.transform.localPosition = Vector3.zero;
		follow.transform.localRotation = Quaternion.identity;
		follow.transform.localScale = Vector3.one;
		
		// The camera controller's transform is passed so the bar can turn to face it.
		follow.SetTarget(target, GameCtrl.GetInstance().cameraCtrl.transform);
		
		bloodList.Add(follow);			
	}
	
	public void DestroyBloodPrefab(Transform target)
	{
		int index = -1;
		// The loop does not stop at a match, so if several bars follow the same target the last
		// one is returned to the pool.
		for (int i = 0; i < bloodList.Count; i++)
		{
			if (bloodList[i].target == target)
			{
				index = i;
			}
		}
		
		// An unknown target is ignored.
		if (index < 0) return;
		
		bloodList[index].gameObject.SetActiveRecursively(false);
		UnusedList.Add(bloodList[index]);
		bloodList.RemoveAt(index);
	}
	
	public void DestroyAllBlood()
	{
		while(bloodList.Count > 0)
		{
			bloodList[0].gameObject.SetActiveRecursively(false);
			UnusedList.Add(bloodList[0]);
			bloodList.RemoveAt(0);
		}
	}
	
	public void SetCurrentBlood(Transform target, int blood, int maxBlood)
	{
		// Every bar following the target is updated, unlike SetCurrentBloodEnable, which stops at
		// the first match.
		for (int i = 0; i < bloodList.Count; i++)
		{
			if (bloodList[i].target == target)
			{
				bloodList[i].SetCurrentBlood(blood, maxBlood);
			}
		}
	}
	
	public void SetCurrentBloodEnable(Transform target, bool active)
	{
		for (int i = 0; i < bloodList.Count; i++)
		{
			if (bloodList[i].target == target)
			{
				bloodList[i].gameObject.SetActiveRecursively(active);
				break;
			}
		}
	}
}
