/*
 * Pools drop notices. GenerateDropItem reuses the most recently recycled UI_PlayingUI_DropItem or
 * instantiates the prefab, parents it here and starts its animation. Recycle, which the item calls
 * when it is done, moves it from the in-use list to the free list.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_PlayingUI_DropList : MonoBehaviour
{
	public UI_PlayingUI_DropItem DropItemPrefab;
	List<UI_PlayingUI_DropItem> usingList = new List<UI_PlayingUI_DropItem>();
	List<UI_PlayingUI_DropItem> UnusedList = new List<UI_PlayingUI_DropItem>();
	
	public void GenerateDropItem(DropGoodsType dropType, int num)
	{
		gameObject.active = true;
		
		UI_PlayingUI_DropItem dropItem = null;
		
		if (UnusedList.Count > 0)
		{
			dropItem = UnusedList[UnusedList.Count - 1];
			UnusedList.RemoveAt(UnusedList.Count - 1);
		}
		else
		{
			dropItem = Instantiate(DropItemPrefab) as UI_PlayingUI_DropItem;
		}
		
		dropItem.gameObject.SetActiveRecursively(true);
		
		// The parent and transform are reset on every use, because a recycled item keeps the
		// position and scale its last animation left.
		dropItem.transform.parent = this.transform;
		dropItem.transform.localPosition = Vector3.zero;
		dropItem.transform.localRotation = Quaternion.identity;
		dropItem.transform.localScale = Vector3.one;
		
		dropItem.GeneraItem(dropType, num);
		
		usingList.Add(dropItem);
	}
	
	//动画播放结束，执行回收
	public void Recycle(UI_PlayingUI_DropItem item)
	{
		if (usingList.Contains(item))
		{
			usingList.Remove(item);
		}
		
		UnusedList.Add(item);
	}
}
