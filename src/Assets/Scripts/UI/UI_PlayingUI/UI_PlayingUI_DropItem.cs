/*
 * Animates one pickup notice for the drop list: an icon and an "xN" count that fade in, hold, then
 * move, scale and fade out before returning to the owning list. GeneraItem sets the sprite and
 * starts the timeline, the MoveAndScaleAndAlpha coroutine runs the second phase, and OnFinished
 * hands the item to UI_PlayingUI_DropList.Recycle. With the values used, the fade-in takes 0.4 s,
 * the item holds still until 1.0 s, and it is recycled at about 3.0 s.
 */
using UnityEngine;
using System.Collections;

public class UI_PlayingUI_DropItem : MonoBehaviour
{
	public UI_PlayingUI_DropList uiPlayingUIDropList;
	public TweenPosition tweenPosition;
	public TweenAlpha tweenAlpha;
	public TweenScale tweenScale;
	public UIWidget uiwidget;
	public UISprite spritItem;
	public UILabel labelNum;
	
	//入链表，并播放动画
	public void GeneraItem(DropGoodsType dropType, int num)
	{
		// 贴图
		UpdateSprite(dropType, num);
		
		// 准备动画
		tweenAlpha.enabled = true;
		// The coroutine later changes this same tween to 1.0 s for the fade-out, so the 0.4 s
		// duration has to be set again on every reuse.
		tweenAlpha.duration = 0.4f;
		tweenAlpha.PlayForward();		
		tweenAlpha.ResetToBeginning();
		
		// Position and scale are snapped to their tween start values and those tweens are kept
		// off, so the icon sits still during the fade-in and the hold.
		this.transform.localPosition = tweenPosition.from;
		this.transform.localScale = tweenScale.from;
		
		tweenScale.enabled = false;
		tweenPosition.enabled = false;
		
		// Started by name so that OnFinished can stop it with StopCoroutine using the same string;
		// the 1.0f argument is the hold time in seconds.
		StartCoroutine("MoveAndScaleAndAlpha", 1.0f);
	}
	
	IEnumerator MoveAndScaleAndAlpha(float time)
	{
		//在原地停留
		yield return new WaitForSeconds(time);
		
		//放大
		tweenScale.enabled = true;		
		tweenPosition.enabled = true;
		tweenAlpha.enabled = true;

		tweenAlpha.duration = 1.0f;
		// Playing the alpha tween in reverse fades the icon back out over the new 1.0 s duration.
		tweenAlpha.PlayReverse();
		
		tweenPosition.PlayForward();
		tweenPosition.ResetToBeginning();
		
		tweenScale.PlayForward();
		tweenScale.ResetToBeginning();
		
		// After 2.0 s more, the item recycles itself whether or not the tweens have visibly ended.
		yield return new WaitForSeconds(2.0f);
		
		OnFinished();
	}
	
	//动画结束
	public void OnFinished()
	{
		StopCoroutine("MoveAndScaleAndAlpha");
		// Deactivated before it is handed back, so a pooled item stays hidden while it waits for
		// reuse.
		gameObject.SetActiveRecursively(false);
		uiPlayingUIDropList.Recycle(this);
	}
	
	//显示掉落物品贴图和数量
	public void UpdateSprite(DropGoodsType dropType, int num)
	{
		// Drop types not listed keep the sprite name the item already had, which on a recycled
		// item is the previous drop's icon.
		switch(dropType)
		{
		case DropGoodsType.BloodVial:
			spritItem.spriteName = MyString.GetDropItemUIName(DropGoodsType.BloodVial);
			break;
		case DropGoodsType.BigBloodVial:
			spritItem.spriteName = MyString.GetDropItemUIName(DropGoodsType.BigBloodVial);
			break;
		case DropGoodsType.PistolAmmo:
			spritItem.spriteName = MyString.GetDropItemUIName(DropGoodsType.PistolAmmo);
			break;
		case DropGoodsType.ShotgunAmmo:
			spritItem.spriteName = MyString.GetDropItemUIName(DropGoodsType.ShotgunAmmo);
			break;
		case DropGoodsType.RifleAmmo:
			spritItem.spriteName = MyString.GetDropItemUIName(DropGoodsType.RifleAmmo);
			break;
		case DropGoodsType.DeerSkin:
			spritItem.spriteName = MyString.GetDropItemUIName(DropGoodsType.DeerSkin);
			break;
		case DropGoodsType.CheetahSkin:
			spritItem.spriteName = MyString.GetDropItemUIName(DropGoodsType.CheetahSkin);
			break;
		case DropGoodsType.BearSkin:
			spritItem.spriteName = MyString.GetDropItemUIName(DropGoodsType.BearSkin);
			break;
		case DropGoodsType.WolfSkin:
			spritItem.spriteName = MyString.GetDropItemUIName(DropGoodsType.WolfSkin);
			break;
		case DropGoodsType.FoxSkin:
			spritItem.spriteName = MyString.GetDropItemUIName(DropGoodsType.FoxSkin);
			break;
		case DropGoodsType.GunPart1:
			spritItem.spriteName = MyString.GetDropItemUIName(DropGoodsType.GunPart1);
			break;
		case DropGoodsType.GunPart2:
			spritItem.spriteName = MyString.GetDropItemUIName(DropGoodsType.GunPart2);
			break;
		case DropGoodsType.GunPart3:
			spritItem.spriteName = MyString.GetDropItemUIName(DropGoodsType.GunPart3);
			break;
		case DropGoodsType.GunPart4:
			spritItem.spriteName = MyString.GetDropItemUIName(DropGoodsType.GunPart4);
			break;
		case DropGoodsType.WHISKY:
			spritItem.spriteName = MyString.GetDropItemUIName(DropGoodsType.WHISKY);
			break;
		case DropGoodsType.Gold:
			spritItem.spriteName = MyString.GetDropItemUIName(DropGoodsType.Gold);
			break;
		case DropGoodsType.Diamond:
			spritItem.spriteName = MyString.GetDropItemUIName(DropGoodsType.Diamond);
			break;
		}
		
		// Resizes the widget to the chosen sprite's native size.
		spritItem.MakePixelPerfect();
		
		// A count of 5 shows as x5.
		labelNum.text = "x" + num.ToString();
	}
}
