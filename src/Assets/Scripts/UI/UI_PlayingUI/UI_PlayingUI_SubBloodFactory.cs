/*
 * Pools the floating damage numbers. Enemy damage is placed over the target on screen and the
 * player's own damage at a fixed HUD position, and each number floats 27 units down while it
 * fades. GetBloodGameObject supplies a reused or new item parented here. bloodList holds numbers
 * in flight and UnusedList holds free ones, and CollectBlood and DestroyAllBlood move items back
 * to the free list.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_PlayingUI_SubBloodFactory : MonoBehaviour
{
	//減少血量的 UI 物件
	public UI_PlayingUI_SubBlood BloodPrefab;
	public Camera uiCamera;
	
	/// <summary>
	/// Start point for the player's own numbers; with BloodOffset they move from (-121, 209, 0) to
	/// (-121, 182, 0).
	/// </summary>
	public Vector3 MyBloodFrom = new Vector3(-121f, 209f, 0f);
	private Vector3 BloodOffset = new Vector3(0f, -27f, 0f);
	List<UI_PlayingUI_SubBlood> bloodList = new List<UI_PlayingUI_SubBlood>();
	List<UI_PlayingUI_SubBlood> UnusedList = new List<UI_PlayingUI_SubBlood>();
	
	//添加敵人的减血资讯并启动动画
	public void GenerateEnemySubBlood(int subBlood, Transform targetTransform)
	{
		gameObject.active = true;

		//获取未使用的或新建的
		UI_PlayingUI_SubBlood uiSubBlood = GetBloodGameObject();

		Vector3 localPosition = Vector3.zero;
		//设置位置，开始坐标和结束坐标
		
		if (targetTransform != null)
		{
			Vector3 screenPosition = GameCtrl.GetInstance().cameraCtrl.MainCamera.WorldToScreenPoint(targetTransform.position);
			// Depth is zeroed so only the screen x and y carry over into the UI camera's
			// ScreenToWorldPoint.
			screenPosition.z = 0f;

			Vector3 uiCameraPosition = uiCamera.ScreenToWorldPoint(screenPosition);
			uiSubBlood.transform.position = uiCameraPosition;
			
			// The UI-camera world position becomes a local position under this object, so a start
			// of local (100, 50, 0) floats to (100, 23, 0). With no target, the number starts at
			// local zero.
			localPosition = uiSubBlood.transform.localPosition;
		}
		
		//启动动画
		uiSubBlood.PlayAnimation(this, subBlood, localPosition, localPosition + BloodOffset);
		
		bloodList.Add(uiSubBlood);
	}
	
	//获取未使用的的或新建的
	public UI_PlayingUI_SubBlood GetBloodGameObject()
	{
		UI_PlayingUI_SubBlood uiSubBlood = null;
		
		if (UnusedList.Count > 0)
		{
			uiSubBlood = UnusedList[UnusedList.Count - 1];
			UnusedList.RemoveAt(UnusedList.Count - 1);
		}
		else
		{
			uiSubBlood = Instantiate(BloodPrefab) as UI_PlayingUI_SubBlood;
		}
		
		uiSubBlood.gameObject.SetActiveRecursively(true);
		
		uiSubBlood.transform.parent = this.transform;
		uiSubBlood.transform.localPosition = Vector3.zero;
		uiSubBlood.transform.localRotation = Quaternion.identity;
		uiSubBlood.transform.localScale = Vector3.one;
		
		return uiSubBlood;
	}
	
	//添加自己的减血资讯并启动动画
	public void ShowMyBloodSub(int subBlood)
	{
		this.gameObject.active = true;

		//获取未使用的或新建的
		UI_PlayingUI_SubBlood uiSubBlood = GetBloodGameObject();

		uiSubBlood.PlayAnimation(this, subBlood, MyBloodFrom, MyBloodFrom + BloodOffset);
		
		bloodList.Add(uiSubBlood);
	}
	
	//所有减血
	public void DestroyAllBlood()
	{
		while (bloodList.Count > 0)
		{
			bloodList[0].gameObject.SetActiveRecursively(false);
			
			UnusedList.Add(bloodList[0]);
			
			bloodList.RemoveAt(0);
		}
	}

	// 動畫結束
	public void CollectBlood(UI_PlayingUI_SubBlood subBlood)
	{
		subBlood.gameObject.SetActiveRecursively(false);
		
		// These checks keep an item from appearing twice in the pool, for example when
		// DestroyAllBlood has already returned it.
		if (!UnusedList.Contains(subBlood))
			UnusedList.Add(subBlood);
		
		if (bloodList.Contains(subBlood))
			bloodList.Remove(subBlood);
	}
}
