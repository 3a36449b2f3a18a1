/*
 * Runs a popup that raises how many of one consumable kind can be carried (small or big blood
 * vials, pistol, shotgun or rifle ammo) by spending a dropped material. Show stores the kind,
 * activates the panel, registers an escape handler and calls UpdateState. UpdateState asks
 * BloodLoader or BulletLoader for the next tier's material, amount and capacity and keeps them in
 * needDropGoodType, needDropGoodNum and nextExpand. ClickedExpand reads those three fields, so
 * UpdateState must run before the expand button can act. The need-good button instead closes the
 * popup and has the map show where that material is found.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UI_Map_PackExpand : MonoInstance<UI_Map_PackExpand>, UIBase
{
	/// <summary>
	/// Backpack panel this popup belongs to; it is refreshed after an expansion and gives the route
	/// to the map control for the material locator.
	/// </summary>
	public UI_Map_BackPackCtrl uiMapPack;
	
	public UI_AnimationCtrl uiAnimationCtrl;
	
	public UIButton buttonExpand;
	
	public UIButton buttonBack;
	
	public UIButton buttonNeedGood;
	
	public UILabel lNeedGoodName;

	public UILabel labelItemName;

	public UISprite spriteItem;

	public UILabel labelCurOwned;

	public UILabel labelUpgradeDescribe;

	public UISprite spriteNeedPart;

	public UILabel labelNeedNum;

	public UILabel labelHaveNum;

	public UILabel labelCapacityBefore;

	public UILabel labelCapacityAfter;
	
	/// <summary>
	/// CostPart, ExpandLabel and MaxLabel are switched by UpdateState: when no further tier exists
	/// MaxLabel is shown and the other two are hidden along with the expand button.
	/// </summary>
	public GameObject CostPart;
	
	public GameObject ExpandLabel;
	
	public GameObject MaxLabel;
	
	/// <summary>
	/// Consumable kind being expanded; set by Show and used by the switches in UpdateState and
	/// ClickedExpand.
	/// </summary>
	private DropGoodsType expandType;
	
	/// <summary>
	/// These three hold the next tier's material, its required amount and the capacity it grants.
	/// The loaders fill them by reference in UpdateState and ClickedExpand consumes them. When the
	/// kind is already at its maximum they keep their earlier values.
	/// </summary>
	private DropGoodsType needDropGoodType;
	
	private int needDropGoodNum = 0;
	
	private int nextExpand = 0;
	
	public List<GameObject> NotShowList;
	
	private bool buttonEnable = true;
	
	void Start ()
	{
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;	
		UIEventListener.Get(buttonExpand.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonNeedGood.gameObject).onClick = ButtonOnClicked;
		
		// Depth 102 puts these labels above the panel's lower-depth widgets, since NGUI draws
		// widgets in ascending depth.
		labelUpgradeDescribe.depth = 102;
		labelCapacityAfter.depth = 102;
		labelCapacityBefore.depth = 102;
		labelHaveNum.depth = 102;
		labelNeedNum.depth = 102;
		lNeedGoodName.depth = 102;
		
		// Labels with no serialized reference are matched by text or name instead: the "/"
		// separator, any label named Describe and the CAPACITY caption get the same depth.
		// Changing those texts or names means they are no longer matched.
		Component[] comArray = gameObject.GetComponentsInChildren(typeof(UILabel));
		foreach( Component com in comArray )
		{
			UILabel label = com as UILabel;
			if( label.text.Equals("/") )
			{
				label.depth = 102;
			}
			else if( label.name.Equals("Describe") )
			{
				label.depth = 102;
			}
			else if( label.text.Equals("CAPACITY") )
			{
				label.depth = 102;
			}
		}
	}
	
	void Update ()
	{
		if( !buttonEnable )
		{
		}		
	}
	
	public void Show( DropGoodsType expandGoodType ) 
	{
		// The kind must be stored before UpdateState, which switches on it.
		expandType = expandGoodType;
		gameObject.SetActiveRecursively(true);

		// Escape is routed to KeyEscapeClicked while the popup is open; Hide pops a listener built
		// from the same method.
		UI_Manage.GetInstance().PushInputEscapeLisener(new UI_Manage.InputEscapeLisener(KeyEscapeClicked));
		
		UpdateState();
		
		// AnimationOutFinished is the closing callback, so a non-forced Hide deactivates the panel
		// only when the closing animation ends.
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, AnimationInFinished, AnimationOutFinished);
	}
	
	public void Hide(bool enforce)
	{
		// enforce skips the closing animation and deactivates at once; in both cases the escape
		// listener is popped.
		if( enforce )
		{
			AnimationOutFinished();
		}
		else
		{
			uiAnimationCtrl.Hide(false);
		}
		
		UI_Manage.GetInstance().PopInputEscapeLisener(new UI_Manage.InputEscapeLisener(KeyEscapeClicked));
	}
	
	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonEnable = true;
		buttonBack.isEnabled = true;
		buttonExpand.isEnabled = true;
		buttonNeedGood.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonEnable = false;
		buttonBack.isEnabled = false;
		buttonExpand.isEnabled = false;
		buttonNeedGood.isEnabled = false;
	}
	
	public void KeyEscapeClicked()
	{
		// Escape acts like the back button only while that button's object is active.
		if( buttonBack.gameObject.active )
		{
			ButtonOnClicked(buttonBack.gameObject);
		}
	}
	
	private void ButtonOnClicked(GameObject button)
	{
		if( button == buttonBack.gameObject )
		{	
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close , 1.0F);
			
			Hide(false);
		}
		else if( button == buttonExpand.gameObject )
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal , 1.0F);
			
			ClickedExpand();
		}
		else if( button == buttonNeedGood.gameObject )
		{
			// Each handled material closes this popup and asks the map control to show where that
			// material is found; CheetahSkin maps to the JaguarSkin locator. Material kinds not
			// listed do nothing.
			switch( needDropGoodType )
			{
			case DropGoodsType.DeerSkin:
				Hide(false);
				uiMapPack.uiMap.uiMapCtrl.ShowAnimalSkinPos(AnimalSkinMapType.DeerSkin);
				break;
				
			case DropGoodsType.CheetahSkin:
				Hide(false);
				uiMapPack.uiMap.uiMapCtrl.ShowAnimalSkinPos(AnimalSkinMapType.JaguarSkin);
				break;
				
			case DropGoodsType.BearSkin:
				Hide(false);
				uiMapPack.uiMap.uiMapCtrl.ShowAnimalSkinPos(AnimalSkinMapType.BearSkin);
				break;
				
			case DropGoodsType.WolfSkin:
				Hide(false);
				uiMapPack.uiMap.uiMapCtrl.ShowAnimalSkinPos(AnimalSkinMapType.WolfSkin);
				break;
				
			case DropGoodsType.FoxSkin:
				Hide(false);
				uiMapPack.uiMap.uiMapCtrl.ShowAnimalSkinPos(AnimalSkinMapType.FoxSkin);
				break;				
			
			case DropGoodsType.GunPart1:
				Hide(false);
				uiMapPack.uiMap.uiMapCtrl.ShowAnimalSkinPos(AnimalSkinMapType.GunPart1);
				break;	
				
			case DropGoodsType.GunPart2:
				Hide(false);
				uiMapPack.uiMap.uiMapCtrl.ShowAnimalSkinPos(AnimalSkinMapType.GunPart2);
				break;
				
			case DropGoodsType.GunPart3:
				Hide(false);
				uiMapPack.uiMap.uiMapCtrl.ShowAnimalSkinPos(AnimalSkinMapType.GunPart3);
				break;	
				
			case DropGoodsType.GunPart4:
				Hide(false);
				uiMapPack.uiMap.uiMapCtrl.ShowAnimalSkinPos(AnimalSkinMapType.GunPart4);
				break;																
			}
		}
	}
	
	private void ClickedExpand()
	{
		int myNumber = GoodsLoader.GetDropGoodNumber(needDropGoodType);
		// Stock is compared with the cost from the last UpdateState; e.g. holding 3 of 5 needed
		// shows a not-enough-materials hint and changes nothing.
		if( myNumber < needDropGoodNum )
		{
			UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni("你的材料不足！");
		}
		else
		{
			// The cost is deducted before the new capacity is saved; e.g. 7 held and 5 needed
			// leaves 2.
			GoodsLoader.SetDropGoodNumber( needDropGoodType , (myNumber - needDropGoodNum) );
			
			// Each case reports the expansion through AndroidUnityInteract with a count of 1, then
			// saves nextExpand as the new maximum for that kind.
			switch( expandType )
			{
			case DropGoodsType.BloodVial:
				AndroidUnityInteract.FlurryTouched( AndroidUnityInteract.FlurryType.blood_expand , 1 );
				GameDataSave.MinBloodMaxNum = nextExpand;
				break;
			
			case DropGoodsType.BigBloodVial:
				AndroidUnityInteract.FlurryTouched( AndroidUnityInteract.FlurryType.bigblood_expand , 1 );
				GameDataSave.MaxBloodMaxNum = nextExpand;
				break;
				
			case DropGoodsType.PistolAmmo:
				AndroidUnityInteract.FlurryTouched( AndroidUnityInteract.FlurryType.pistol_expand , 1 );
				GameDataSave.PistolBulletMax = nextExpand;
				break;
				
			case DropGoodsType.ShotgunAmmo:
				AndroidUnityInteract.FlurryTouched( AndroidUnityInteract.FlurryType.shotgun_expand , 1 );
				GameDataSave.ShotgunBulletMax = nextExpand;
				break;
				
			case DropGoodsType.RifleAmmo:
				AndroidUnityInteract.FlurryTouched( AndroidUnityInteract.FlurryType.rifle_expand , 1 );
				GameDataSave.RilfeBulletMax = nextExpand;
				break;
			}
			
			// UpdateState loads the following tier or the maximum state, and the backpack panel is
			// told to update as well.
			UpdateState();
			uiMapPack.UpdateState();
		}	
	}
	
	/// <summary>
	/// Fills the popup for expandType from save data and the loaders. Each of the five cases sets
	/// the description, name, held count, icon and current capacity. If the loader allows another
	/// expansion it fetches the tier's material, amount and new capacity by reference and shows
	/// them with the player's stock. Otherwise it shows MaxLabel and hides the expand button and
	/// cost display. For BloodLoader, false selects small vials and true selects big ones.
	/// </summary>
	private void UpdateState()
	{
		switch( expandType )
		{
		case DropGoodsType.BloodVial:
			labelUpgradeDescribe.text = "扩大容量可以带更多血瓶";
			labelItemName.text = BloodLoader.GetBloodOriData(false).name;
			labelCurOwned.text = "x" + GameDataSave.MinBloodCurNum.ToString();
			spriteItem.spriteName = MyString.GetDropItemUIName(expandType);
			labelCapacityBefore.text = GameDataSave.MinBloodMaxNum.ToString();
			if( BloodLoader.CanExpand(false) )
			{
				BloodLoader.GetExpandDropItem(false , ref needDropGoodType , ref needDropGoodNum , ref nextExpand);
				MaxLabel.SetActiveRecursively(false);
				labelCapacityAfter.text = nextExpand.ToString();
				spriteNeedPart.spriteName = MyString.GetDropItemUIName(needDropGoodType);
				// The need-good button takes the material icon as its normal sprite, so clicking
				// that icon opens the locator.
				buttonNeedGood.normalSprite = spriteNeedPart.spriteName;
				GoodsOriData goodOriData = GoodsLoader.GetGoodsOriData(needDropGoodType);
				// A material with no goods data gets an empty name instead of a null dereference.
				if( goodOriData != null )
				{
					lNeedGoodName.text = goodOriData.name;
				}
				else
				{
					lNeedGoodName.text = string.Empty;
				}
				labelNeedNum.text = needDropGoodNum.ToString();
				// The player's current stock is shown beside the required amount, e.g. 3 held
				// against 5 needed.
				labelHaveNum.text = GoodsLoader.GetDropGoodNumber(needDropGoodType).ToString();
			}
			else
			{
				MaxLabel.SetActiveRecursively(true);
				buttonExpand.gameObject.SetActiveRecursively(false);
				ExpandLabel.gameObject.SetActiveRecursively(false);
				CostPart.gameObject.SetActiveRecursively(false);			
			}
			break;
			
		case DropGoodsType.BigBloodVial:
			labelUpgradeDescribe.text = "扩大容量可以带更多大血瓶";
			labelItemName.text = BloodLoader.GetBloodOriData(true).name;
			labelCurOwned.text = "x" + GameDataSave.MaxBloodCurNum.ToString();
			spriteItem.spriteName = MyString.GetDropItemUIName(expandType);
			labelCapacityBefore.text = GameDataSave.MaxBloodMaxNum.ToString();
			if( BloodLoader.CanExpand(true) )
			{
				BloodLoader.GetExpandDropItem(true , ref needDropGoodType , ref needDropGoodNum , ref nextExpand);
				MaxLabel.SetActiveRecursively(false);
				labelCapacityAfter.text = nextExpand.ToString();
				spriteNeedPart.spriteName = MyString.GetDropItemUIName(needDropGoodType);
				buttonNeedGood.normalSprite = spriteNeedPart.spriteName;
				GoodsOriData goodOriData = GoodsLoader.GetGoodsOriData(needDropGoodType);
				
				if( goodOriData != null )
				{
					lNeedGoodName.text = goodOriData.name;
				}
				else
				{
					lNeedGoodName.text = string.Empty;
				}
				
				labelNeedNum.text = needDropGoodNum.ToString();
				labelHaveNum.text = GoodsLoader.GetDropGoodNumber(needDropGoodType).ToString();
			}
			else
			{
				MaxLabel.SetActiveRecursively(true);
				buttonExpand.gameObject.SetActiveRecursively(false);
				ExpandLabel.gameObject.SetActiveRecursively(false);
				CostPart.gameObject.SetActiveRecursively(false);			
			}
			break;
			
		case DropGoodsType.PistolAmmo:
			labelUpgradeDescribe.text = "扩大容量可以带更多手枪子弹";
			labelItemName.text = BulletLoader.GetBulletOriData(BulletType.Pistol).name;
			labelCurOwned.text = "x" + GameDataSave.PistolBullet.ToString();
			spriteItem.spriteName = MyString.GetDropItemUIName(expandType);
			labelCapacityBefore.text = GameDataSave.PistolBulletMax.ToString();
			if( BulletLoader.CanExpand(BulletType.Pistol) )
			{
				// The ammo kinds follow the same steps through BulletLoader, keyed by BulletType.
				BulletLoader.GetExpandDropItem(BulletType.Pistol , ref needDropGoodType , ref needDropGoodNum , ref nextExpand);
				MaxLabel.SetActiveRecursively(false);
				labelCapacityAfter.text = nextExpand.ToString();
				spriteNeedPart.spriteName = MyString.GetDropItemUIName(needDropGoodType);
				buttonNeedGood.normalSprite = spriteNeedPart.spriteName;
				GoodsOriData goodOriData = GoodsLoader.GetGoodsOriData(needDropGoodType);
				
				if( goodOriData != null )
				{
					lNeedGoodName.text = goodOriData.name;
				}
				else
				{
					lNeedGoodName.text = string.Empty;
				}
				
				labelNeedNum.text = needDropGoodNum.ToString();
				labelHaveNum.text = GoodsLoader.GetDropGoodNumber(needDropGoodType).ToString();
			}
			else
			{
				MaxLabel.SetActiveRecursively(true);
				buttonExpand.gameObject.SetActiveRecursively(false);
				ExpandLabel.gameObject.SetActiveRecursively(false);
				CostPart.gameObject.SetActiveRecursively(false);			
			}
			break;
			
		case DropGoodsType.ShotgunAmmo:
			labelUpgradeDescribe.text = "扩大容量可以带更多猎枪子弹";
			labelItemName.text = BulletLoader.GetBulletOriData(BulletType.Shotgun).name;
			labelCurOwned.text = "x" + GameDataSave.ShotgunBullet.ToString();
			spriteItem.spriteName = MyString.GetDropItemUIName(expandType);
			labelCapacityBefore.text = GameDataSave.ShotgunBulletMax.ToString();
			if( BulletLoader.CanExpand(BulletType.Shotgun) )
			{
				BulletLoader.GetExpandDropItem(BulletType.Shotgun , ref needDropGoodType , ref needDropGoodNum , ref nextExpand);
				MaxLabel.SetActiveRecursively(false);
				labelCapacityAfter.text = nextExpand.ToString();
				spriteNeedPart.spriteName = MyString.GetDropItemUIName(needDropGoodType);
				buttonNeedGood.normalSprite = spriteNeedPart.spriteName;
				GoodsOriData goodOriData = GoodsLoader.GetGoodsOriData(needDropGoodType);
				
				if( goodOriData != null )
				{
					lNeedGoodName.text = goodOriData.name;
				}
				else
				{
					lNeedGoodName.text = string.Empty;
				}
				
				
				labelNeedNum.text = needDropGoodNum.ToString();
				labelHaveNum.text = GoodsLoader.GetDropGoodNumber(needDropGoodType).ToString();
			}
			else
			{
				MaxLabel.SetActiveRecursively(true);
				buttonExpand.gameObject.SetActiveRecursively(false);
				ExpandLabel.gameObject.SetActiveRecursively(false);
				CostPart.gameObject.SetActiveRecursively(false);			
			}
			break;
			
		case DropGoodsType.RifleAmmo:
			labelUpgradeDescribe.text = "扩大容量可以带更多步枪子弹";
			// Rifle data is keyed by the enum member spelled Rilfe, matching the save fields
			// RilfeBullet and RilfeBulletMax.
			labelItemName.text = BulletLoader.GetBulletOriData(BulletType.Rilfe).name;
			labelCurOwned.text = "x" + GameDataSave.RilfeBullet.ToString();
			spriteItem.spriteName = MyString.GetDropItemUIName(expandType);
			labelCapacityBefore.text = GameDataSave.RilfeBulletMax.ToString();
			if( BulletLoader.CanExpand(BulletType.Rilfe) )
			{
				BulletLoader.GetExpandDropItem(BulletType.Rilfe , ref needDropGoodType , ref needDropGoodNum , ref nextExpand);
				MaxLabel.SetActiveRecursively(false);
				labelCapacityAfter.text = nextExpand.ToString();
				spriteNeedPart.spriteName = MyString.GetDropItemUIName(needDropGoodType);
				buttonNeedGood.normalSprite = spriteNeedPart.spriteName;
				GoodsOriData goodOriData = GoodsLoader.GetGoodsOriData(needDropGoodType);
				
				if( goodOriData != null )
				{
					lNeedGoodName.text = goodOriData.name;
				}
				else
				{
					lNeedGoodName.text = string.Empty;
				}
				
				labelNeedNum.text = needDropGoodNum.ToString();
				labelHaveNum.text = GoodsLoader.GetDropGoodNumber(needDropGoodType).ToString();
			}
			else
			{
				MaxLabel.SetActiveRecursively(true);
				buttonExpand.gameObject.SetActiveRecursively(false);
				ExpandLabel.gameObject.SetActiveRecursively(false);
				CostPart.gameObject.SetActiveRecursively(false);			
			}
			break;
		}
	}
			
	/// <summary>
	/// Passed to the opening animation as its finish callback; it has no body.
	/// </summary>
	public void AnimationInFinished()
	{

	}
}
