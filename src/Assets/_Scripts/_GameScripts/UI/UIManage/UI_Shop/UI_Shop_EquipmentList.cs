/*
 * Runs the shop's equipment list. Five category tabs switch the list between clothes, weapons,
 * horses, supplies and boxes, and the list reuses pooled item widgets under a grid.
 * SetEquipmentType runs SetModelType, SetEquipButton, SetEquipList (which calls GenerateItems and
 * UpdateItems) and SetDefaultState in that order. It records currentEquipType so that clicking the
 * same tab again skips the rebuild. Each item calls back into ButtonItemBackClicked to preview it,
 * ButtonItemEquipClicked to write the choice into MyPlayerRealtimeData, or ButtonItemBuyClicked to
 * check and deduct GameDataSave currency. SetCenteredItem keeps the highlight frames and
 * curCenterItem in step, and during the store tutorial Update snaps the scroll view to the item
 * chosen by HideBuyForTutorial.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Shop_EquipmentList : MonoBehaviour {
	[HideInInspector]
	public UI_Shop uiShop;

	public GameObject objectButtonWeapon;

	public UIButton buttonClothes;
	public UIButton buttonGun;
	public UIButton buttonHorse;
	public UIButton buttonSupplies;
	public UIButton buttonBox;

	public UILabel lTypeName;

	public UISprite clothesFront;
	public UISprite gunFront;
	public UISprite horseFront;
	public UISprite suppliesFront;
	public UISprite boxFront;

	/// <summary>
	/// Local y values for the tab buttons: SetEquipButton moves every tab to NormalYpos and then
	/// moves only the selected tab to FocusYpos.
	/// </summary>
	public float NormalYpos;
	public float FocusYpos;

	public GameObject ShopItemPrefab;
	
	public UICenterOnChild uiCenterOnChild;
	public UIGrid uiGrid;
	public UIScrollView uiScrollView;
	public UIPanel scrollViewPanel;
	/// <summary>
	/// Holds pooled item widgets that have been removed from the grid; Show deactivates it so
	/// pooled items stay hidden.
	/// </summary>
	public Transform DestroyedParent;

	/// <summary>
	/// Last item selected or picked by SetDefaultState; GetCurItemID and GetCurItemUIindex read it
	/// and return 0 while it is null.
	/// </summary>
	private UI_Shop_EquipmentItem curCenterItem;
	
	public GameObject CommonModelBack, ComonPictureBack, WeaponModelBack ,SupplyBack;

	public UISprite WeaponKnife, WeaponGunShort, WeaponGunLong;
	
	/// <summary>
	/// Assigned only by HideBuyForTutorial; Update measures the scroll distance to this item during
	/// the tutorial.
	/// </summary>
	private UI_Shop_EquipmentItem WeaponItem;

	public Color NormalColor = Color.gray;
	public Color FocusColor = Color.white;
	
	/// <summary>
	/// Active items in display order; an item's position here equals the uiIndex passed to its
	/// Show, which SetCenteredItem relies on when it indexes by uiIndex.
	/// </summary>
	private List<UI_Shop_EquipmentItem> equipmentList = new List<UI_Shop_EquipmentItem>();
	/// <summary>
	/// Pool of inactive items; GenerateItems takes from and returns to its tail.
	/// </summary>
	private List<UI_Shop_EquipmentItem> destroyedList = new List<UI_Shop_EquipmentItem>();

	[HideInInspector]
	public ShopWindow currentEquipType = ShopWindow.Null;

	/// <summary>
	/// Set false by DisableButtons; while false, Update does nothing.
	/// </summary>
	bool buttonEnable = true;
	int backFrameIndex = -1;
	
	/// <summary>
	/// Scroll view position captured one frame after a rebuild; OnDragFinished springs short lists
	/// back to it.
	/// </summary>
	Vector3 localPosition = Vector3.zero;
	
	void Start () 
	{
		// All five tabs share one handler, which tells them apart by comparing the sender with
		// each button's gameObject.
		UIEventListener.Get(buttonClothes.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonGun.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonHorse.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonSupplies.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonBox.gameObject).onClick = ButtonOnClicked;
	}
	
	void Update () 
	{
		if( !buttonEnable ) return;

		// 菜单引导
		if(!GameDataSave.HasPlayedTutorial && !GameDataSave.TutorialStoreFinshed) 
		{
			if(WeaponItem != null && uiScrollView.enabled )
			{
				// Turns the panel clip offset into list-local units by dividing by this
				// transform's scale, so it can be compared with the item's localPosition. Example:
				// clip offset x 600 at scale 2 gives 300, and an item at x 420 is 120 away, which
				// is under 150, so the list snaps to it.
				Vector3 localPos = new Vector3(scrollViewPanel.clipOffset.x / transform.localScale.x, scrollViewPanel.clipOffset.y / transform.localScale.y, 0);
				float distance = Mathf.Abs(localPos.x - WeaponItem.transform.localPosition.x);
				
				if( distance < 150 ) 
				{
					uiCenterOnChild.CenterOn(WeaponItem.transform);
					// Disabling the scroll view stops further dragging and also keeps this block
					// from firing again, because its condition needs uiScrollView.enabled.
					uiScrollView.enabled = false;			
					if(GameCtrl.GetInstance() != null)
						MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().gameCtrlEntity.ID(), FSMMessageType.WeaponlistKnifeReached);
				}
			}
		}
	}

	public void Show(ShopWindow window, UI_Shop uiParent)
	{
		uiShop = uiParent;

		// Pooled items live under DestroyedParent, so switching it off each time hides any
		// leftovers.
		DestroyedParent.gameObject.SetActiveRecursively(false);
		//此处ture代表每次进入都更新
		SetEquipmentType(window,true);
	}

	
	public void Hide () 
	{
		// With the type cleared, a later SetEquipmentType call rebuilds even if it passes the same
		// tab as before.
		currentEquipType = ShopWindow.Null;
		gameObject.SetActiveRecursively(false);
	}

	public void EnableButtons()
	{
		// Scrolling is switched on and off together with the tab buttons; DisableButtons below
		// mirrors this.
		uiScrollView.enabled = true;
		
		buttonEnable = true;
		buttonClothes.isEnabled = true;
		buttonGun.isEnabled = true;
		buttonHorse.isEnabled = true;
		buttonSupplies.isEnabled = true;
		buttonBox.isEnabled = true;
	}

	public void DisableButtons()
	{
		uiScrollView.enabled = false;
		
		buttonEnable = false;
		buttonClothes.isEnabled = false;
		buttonGun.isEnabled = false;
		buttonHorse.isEnabled = false;
		buttonSupplies.isEnabled = false;
		buttonBox.isEnabled = false;
	}
	
	#region Buttons On Clicked
	void ButtonOnClicked(GameObject button)
	{
		if( button == buttonClothes.gameObject)
		{		
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			
			SetEquipmentType(ShopWindow.Clothes);
		}
		else if( button == buttonGun.gameObject)	
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			
			// The weapon tab also tells the tutorial state machine it was clicked, but only while
			// the store tutorial is unfinished and a GameCtrl exists.
			SetEquipmentType(ShopWindow.Weapon);

			//游戏引导
			if (GameDataSave.HasPlayedTutorial == false && GameDataSave.TutorialStoreFinshed == false)
			{
				if(GameCtrl.GetInstance() != null)
					MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().gameCtrlEntity.ID(), FSMMessageType.ClickedButtonWeapon);
			}			

		}
		else if( button == buttonHorse.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			
			SetEquipmentType(ShopWindow.Horse);
		}
		else if( button == buttonSupplies.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			
			SetEquipmentType(ShopWindow.Supplies);			
		}
		else if( button == buttonBox.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			
			SetEquipmentType(ShopWindow.Box);			
		}
	}

	//  点击某个物品
	public void ButtonItemBackClicked(UI_Shop_EquipmentItem item)
	{
		// Highlights the clicked item first, then previews it on the shop model and refreshes the
		// matching info panel; player data is not changed here.
		SetCenteredItem(item);

		switch(item.shopType)
		{
		case ShopWindow.Clothes:
			UI_Shop_Model.Instance.ClothesChangeClicked(item.clothesType, item.ID);
			// The clothes panel reads all three IDs back from UI_Shop_Model, so it shows the whole
			// outfit being previewed rather than only the clicked slot.
			uiShop.uiClothesInfo.UpdateState(UI_Shop_Model.Instance.GetHeadID(), UI_Shop_Model.Instance.GetBodyID(), UI_Shop_Model.Instance.GetPantID());
			break;

		case ShopWindow.Horse:
			UI_Shop_Model.Instance.HorseChangeClicked(item.ID);
			uiShop.uiHorseInfo.UpdateState(item.ID);
			break;

		case ShopWindow.Weapon:

			switch(item.weaponType)
			{
			// Guns show the pentagon stats panel and hide the knife panel; knives do the reverse.
			case WeaponType.Gun_Short:
			case WeaponType.Gun_Long:
				
				UI_Shop_Model.Instance.WeaponChangeClicked(item.weaponType, item.ID);
				uiShop.uiPentagon.Show(item.ID);
				uiShop.uiKnifeInfo.Hide();
				break;
				
			case WeaponType.Knife:

				UI_Shop_Model.Instance.WeaponChangeClicked(item.weaponType, item.ID);
				uiShop.uiPentagon.Hide();
				uiShop.uiKnifeInfo.Show(item.ID);			
				
				break;
			}			
			break;

		case ShopWindow.Supplies:
			UI_Shop_Model.Instance.SupplayChangeClicked(item.supplyType, item.ID);
			uiShop.uiSupply.UpdateState(item.supplyType, item.ID);
			break;

		case ShopWindow.Box:
			UI_Shop_Model.Instance.BoxChangeClicked(item.ID);
			uiShop.uiBoxInfo.UpdateState(item.ID);
			break;
		}

		backFrameIndex = item.uiIndex;
	}

	public void ButtonItemEquipClicked(UI_Shop_EquipmentItem item)
	{
		// Equipping writes the choice into MyPlayerRealtimeData and, when a GameCtrl exists,
		// applies it in the running game; UpdateItems at the end refreshes sprites and weapon slot
		// icons.
		SetCenteredItem(item);

		MyPlayerRealtimeData myPlayerRealtimeData = MyPlayerLoader.GetMyPlayerRealtimeData();

		switch(item.shopType)
		{
		case ShopWindow.Clothes:
			UI_Shop_Model.Instance.ClothesChangeClicked(item.clothesType, item.ID);
			switch(item.clothesType)
			{
			case ClothesType.Head:
				// GameCtrl is told to change clothes only when the ID differs from the one already
				// worn, and only when GetInstance returns non-null.
				if(myPlayerRealtimeData.head_ID != item.ID)
				{
					myPlayerRealtimeData.head_ID = item.ID;
					if(GameCtrl.GetInstance () != null) GameCtrl.GetInstance ().ChangeClothes(item.clothesType,item.ID);
				}
				break;

			case ClothesType.Body:
				if(myPlayerRealtimeData.body_ID != item.ID)
				{
					myPlayerRealtimeData.body_ID = item.ID;
					if(GameCtrl.GetInstance () != null) GameCtrl.GetInstance ().ChangeClothes(item.clothesType,item.ID);
				}
				break;

			case ClothesType.Pants:
				if(myPlayerRealtimeData.pant_ID != item.ID)
				{
					myPlayerRealtimeData.pant_ID = item.ID;
					if(GameCtrl.GetInstance () != null) GameCtrl.GetInstance ().ChangeClothes(item.clothesType,item.ID);
				}
				break;
			}

			uiShop.uiClothesInfo.UpdateState(myPlayerRealtimeData.head_ID, myPlayerRealtimeData.body_ID, myPlayerRealtimeData.pant_ID);
			break;

		case ShopWindow.Horse:
			UI_Shop_Model.Instance.HorseChangeClicked(item.ID);
			// The in-game horse changes only when the ID differs, but horse_ID is written in every
			// case.
			if(myPlayerRealtimeData.horse_ID != item.ID)
			{
				if(GameCtrl.GetInstance () != null) GameCtrl.GetInstance ().ChangeHorse(item.ID);
			}
			myPlayerRealtimeData.horse_ID = item.ID;
			uiShop.uiHorseInfo.UpdateState(item.ID);
			break;

		case ShopWindow.Weapon:

			UI_Shop_Model.Instance.WeaponChangeClicked(item.weaponType, item.ID);

			switch(item.weaponType)
			{
			case WeaponType.Gun_Long:

				uiShop.uiKnifeInfo.Hide();
				uiShop.uiPentagon.Show(item.ID);
				// gun_kind_ID marks the active gun for either gun kind; SetDefaultState reads it
				// to pick the matching bullet on the supplies tab.
				myPlayerRealtimeData.isUsingGun = true;
				myPlayerRealtimeData.gun_kind_ID = item.ID;
				myPlayerRealtimeData.long_gun_ID = item.ID;

				UI_Manage.GetInstance().uiPlayingUICreator.ShopWeaponChange(item.ID, true);

				break;
				
			case WeaponType.Gun_Short:
				
				uiShop.uiKnifeInfo.Hide();
				uiShop.uiPentagon.Show(item.ID);
				myPlayerRealtimeData.isUsingGun = true;
				myPlayerRealtimeData.gun_kind_ID = item.ID;
				myPlayerRealtimeData.pistol_ID = item.ID;
				
				UI_Manage.GetInstance().uiPlayingUICreator.ShopWeaponChange(item.ID, true);

				break;

			case WeaponType.Knife:

				uiShop.uiKnifeInfo.Show(item.ID);
				uiShop.uiPentagon.Hide();
				// Equipping a knife clears isUsingGun but leaves the stored gun IDs untouched.
				myPlayerRealtimeData.isUsingGun = false;
				myPlayerRealtimeData.knife_ID = item.ID;

				UI_Manage.GetInstance().uiPlayingUICreator.ShopWeaponChange(item.ID, false);

				break;		

			}
			break;

		case ShopWindow.Box:
			UI_Shop_Model.Instance.BoxChangeClicked(item.ID);
			uiShop.uiBoxInfo.UpdateState(item.ID);
			break;

		case ShopWindow.Supplies:
			UI_Shop_Model.Instance.SupplayChangeClicked(item.supplyType, item.ID);
			uiShop.uiSupply.UpdateState(item.supplyType, item.ID);
			break;
		}

		// Refreshes using currentEquipType rather than item.shopType.
		UpdateItems(currentEquipType);
	}

	public void ButtonItemBuyClicked(UI_Shop_EquipmentItem item)
	{
		// Buying first previews the item through ButtonItemBackClicked. It then checks the price
		// per category; when the player cannot pay, it opens the store window for the item's price
		// type.
		Debug.Log ("+++ UI_Shop_EquipmentList.ButtonItemBuyClicked()");

		// 由购买触发选择
		ButtonItemBackClicked (item);

		switch(item.shopType)
		{
		case ShopWindow.Weapon:

			if((bool)MoneyEnough(item.priceType, item.priceCost))
			{
				MoneyDeduct(item.priceType, item.priceCost);
				UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();

				WeaponType wType = item.weaponType;
				
				switch(wType)
				{
				case WeaponType.Gun_Short:
				case WeaponType.Gun_Long:
					// Ownership is set on the realtime data, and item.UpdateSprite then redraws
					// the item in its owned state.
					GunRealtimeData gunRealtimeData = GunLoader.GetGunRealtimeData(item.ID);
					gunRealtimeData.own = true;
					AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.gun_buy,1);
					break;
				case WeaponType.Knife:
					KnifeRealtimeData knifeRealtimeData = KnifeLoader.GetKnifeRealtimeData(item.ID);
					knifeRealtimeData.own = true;
					AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.knife_buy,1);
					break;
				}
				
				item.UpdateSprite();
			}
			else
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(item.priceType, UIWindows.Shop) );

			break;

		case ShopWindow.Clothes:
			if((bool)MoneyEnough(item.priceType, item.priceCost))
			{
				MoneyDeduct(item.priceType, item.priceCost);
				UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
				ClothesLoader.GetClothesRealtimeData(item.ID).own = true;
				item.UpdateSprite();
				AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.clothes_buy,1);
			}
			else
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(item.priceType, UIWindows.Shop) );

			break;

		// Supplies ignore item.priceCost for bullets and work out a gold price from the bullet
		// table instead.
		case ShopWindow.Supplies:

			SetCenteredItem(item);
			UI_Shop_Model.Instance.SupplayChangeClicked(item.supplyType, item.ID);

			switch(item.supplyType)
			{
			case SupplyType.Bullet:

				// The flag is set before the capacity and money checks, so even an attempt that
				// fails marks this hint as shown.
				GameDataSave.HasShownBuyBulletTutorial = true;

				BulletOriData bullet = BulletLoader.GetBulletOriData(item.ID);
				switch(bullet.bullet_type)
				{
				case MyGameConst.Bullet.Pistol:
					// Room left is max minus current; at zero or below, a package-full hint plays
					// and the method returns before anything is charged.
					if(GameDataSave.PistolBulletMax - GameDataSave.PistolBullet <=0)
					{
						UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull, 1.5f);
						return;
					}
					// Buys min(room, sell_num) bullets at price_gold / sell_num each, with integer
					// division done first. Example: price_gold 100, sell_num 30 and room 12 give
					// 100/30 = 3, so 12 bullets cost 36 gold.
					int pistolBulletNum = Mathf.Min(GameDataSave.PistolBulletMax - GameDataSave.PistolBullet , bullet.sell_num);
					int pistolNum = bullet.price_gold / bullet.sell_num * pistolBulletNum;
					// Bullets are always paid in gold, although the store window opens with
					// item.priceType.
					if(pistolNum > GameDataSave.Gold)
					{
						UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(item.priceType, UIWindows.Shop));
						return;
					}
					MoneyDeduct(PriceType.Gold, pistolNum);
					GameDataSave.PistolBullet += pistolBulletNum;
					// Clamps the count so it cannot exceed the maximum.
					GameDataSave.PistolBullet = Mathf.Min(GameDataSave.PistolBullet, GameDataSave.PistolBulletMax);
					AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.ammo_buy,1);
					break;
				case MyGameConst.Bullet.Shotgun:
					if(GameDataSave.ShotgunBulletMax - GameDataSave.ShotgunBullet <=0)
					{
						UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull, 1.5f);
						return;
					}
					int shotgunBulletNum = Mathf.Min(GameDataSave.ShotgunBulletMax - GameDataSave.ShotgunBullet , bullet.sell_num);
					int shotgunNum = bullet.price_gold / bullet.sell_num * shotgunBulletNum;
					if(shotgunNum > GameDataSave.Gold)
					{
						UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(item.priceType, UIWindows.Shop));
						return;
					}
					MoneyDeduct(PriceType.Gold, shotgunNum);
					GameDataSave.ShotgunBullet += shotgunBulletNum;
					GameDataSave.ShotgunBullet = Mathf.Min(GameDataSave.ShotgunBullet, GameDataSave.ShotgunBulletMax);
					AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.ammo_buy,1);
					break;
				case MyGameConst.Bullet.Rifle:
					if(GameDataSave.RilfeBulletMax - GameDataSave.RilfeBullet <=0)
					{
						UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull, 1.5f);
						return;
					}
					int rifleBulletNum = Mathf.Min(GameDataSave.RilfeBulletMax - GameDataSave.RilfeBullet , bullet.sell_num);
					int rifleNum = bullet.price_gold / bullet.sell_num * rifleBulletNum;
					if(rifleNum > GameDataSave.Gold)
					{
						UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(item.priceType, UIWindows.Shop));
						return;
					}
					MoneyDeduct(PriceType.Gold, rifleNum);
					GameDataSave.RilfeBullet += rifleBulletNum;
					GameDataSave.RilfeBullet = Mathf.Min(GameDataSave.RilfeBullet, GameDataSave.RilfeBulletMax);
					AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.ammo_buy,1);
					break;
				}

				// These run after the bullet switch even when bullet_type matches none of the
				// three cases.
				if(GameCtrl.GetInstance() != null) GameCtrl.GetInstance().BuyedBullets();
				UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
				UI_Manage.GetInstance().uiPlayingUICreator.CheckShootAndReloadButton();
				
				uiShop.uiSupply.UpdateState(item.supplyType, item.ID);

				break;
				
			case SupplyType.Blood:
				// Item ID 0 is checked against the small blood counters and every other ID against
				// the large ones.
				if(item.ID == 0)
				{
					if(GameDataSave.MinBloodCurNum >= GameDataSave.MinBloodMaxNum)
					{
						UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull, 1.5f);
						return;
					}
				}
				else
				{
					if(GameDataSave.MaxBloodCurNum >= GameDataSave.MaxBloodMaxNum)
					{
						UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull, 1.5f);
						return;
					}
				}
				// When AssetsManager.isWhite is false, blood is not paid for: a video ad starts
				// and the registered callback grants it. When it is true, the price is paid and
				// the same callbacks are called directly.
				if(!AssetsManager.isWhite)
				{
					if(item.ID == 0)
					{
						Adunion4Unity.Instance.ShowVideoAd("33");
						AdVedioCallBack.Instance.SetCallback(AdVedioCallBack.Instance.VideoCallBackBlood);
					}
					else
					{
						Adunion4Unity.Instance.ShowVideoAd("34");
						AdVedioCallBack.Instance.SetCallback(AdVedioCallBack.Instance.VideoCallBackBigBlood);
					}
					
					// The hints and the panel refresh run right after the ad is started, before
					// its callback has granted anything.
					UI_Manage.GetInstance().uiPlayingUICreator.CheckBloodHints();
					uiShop.uiSupply.UpdateState(item.supplyType, item.ID);
					break;
				}
				else
				{
					if(MoneyEnough(item.priceType, item.priceCost))
					{
						MoneyDeduct(item.priceType, item.priceCost);
						UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
						
						if(item.ID == 0)
							AdVedioCallBack.Instance.VideoCallBackBlood(item.ID);
						else
							AdVedioCallBack.Instance.VideoCallBackBigBlood(item.ID);
					}
					else
						UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(item.priceType, UIWindows.Shop) );
				}

				break;

			}

			break;

		case ShopWindow.Horse:

			if((bool)MoneyEnough(item.priceType, item.priceCost))
			{
				MoneyDeduct(item.priceType, item.priceCost);
				UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
				HorseLoader.GetHorseRealtimeData(item.ID).own = true;
				item.UpdateSprite();
				AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.horse_buy,1);
			}
			else
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(item.priceType, UIWindows.Shop) );
			break;

		case ShopWindow.Box:

			// The box data is read before the money check because SetOpenBox needs its boxType.
			BoxOriData boxOriData = BoxLoader.GetBoxOriData(item.ID);

			if((bool)MoneyEnough(item.priceType, item.priceCost))
			{
				MoneyDeduct(item.priceType, item.priceCost);
				UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();

				// A paid box counts toward the daily mission and the achievement chest counter,
				// then shows the opening panel with its sound.
				DailyMissionLoader.GetDailyMissionRealtimeData().SetOpenBox(boxOriData.boxType);
				
				UI_Manage.GetInstance().uiPlayingUICreator.CheckButtonMissionScale();
				AchievementLoader.GetAchievementRealtimeData().open_chest_num++;

				//开箱监测--
				uiShop.uiBoxOpen.Show(item.ID);
				//播放开箱音效
				AudioController.GetInstance().PlaySound(AudioName.ui_chestopen);
				AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.chest_buy,1);

			}
			else
			{
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(item.priceType, UIWindows.Shop) );
			}
			// The box panel is refreshed whether or not the purchase went through.
			uiShop.uiBoxInfo.UpdateState(item.ID);
			break;
		}

	}
	#endregion
	#region Set Method
	public void SetEquipmentType(ShopWindow type,bool MustUpdate = false)
	{
		// SetModelType runs before the early return, so clicking the current tab again still
		// refreshes the model backdrops.
		SetModelType(type);

		if(currentEquipType == type&&!MustUpdate)
			return;

		// The order matters: SetDefaultState indexes equipmentList, so SetEquipList must have
		// rebuilt it first, and currentEquipType is recorded only after the rebuild.
		SetEquipButton(type);
		SetEquipList(type);
		SetDefaultState(type);


		currentEquipType = type;
	}

	private void SetEquipButton(ShopWindow type)
	{
		// Resets all five tabs to the normal color and height, then highlights the one matching
		// type; ShopWindow.Null leaves them all normal and the label unchanged.
		clothesFront.color = NormalColor;
		gunFront.color = NormalColor;
		horseFront.color = NormalColor;
		suppliesFront.color = NormalColor;
		boxFront.color = NormalColor;

		// Despite its name, scale holds a position.
		Vector3 scale = Vector3.zero;
		
		scale = buttonClothes.transform.localPosition;
		scale.y = NormalYpos;
		buttonClothes.transform.localPosition = scale;
		
		scale = buttonGun.transform.localPosition;
		scale.y = NormalYpos;
		buttonGun.transform.localPosition = scale;
		
		scale = buttonHorse.transform.localPosition;
		scale.y = NormalYpos;
		buttonHorse.transform.localPosition = scale;

		scale = buttonSupplies.transform.localPosition;
		scale.y = NormalYpos;
		buttonSupplies.transform.localPosition = scale;
		
		scale = buttonBox.transform.localPosition;
		scale.y = NormalYpos;
		buttonBox.transform.localPosition = scale;

		switch(type)
		{
		case ShopWindow.Weapon:
			
			lTypeName.text = "武器";

			gunFront.color = FocusColor;
			
			scale = buttonGun.transform.localPosition;
			scale.y = FocusYpos;
			buttonGun.transform.localPosition = scale;
			
			break;
		case ShopWindow.Clothes:

			lTypeName.text = "衣服";
			
			clothesFront.color = FocusColor;
			
			scale = buttonClothes.transform.localPosition;
			scale.y = FocusYpos;
			buttonClothes.transform.localPosition = scale;
			break;

		case ShopWindow.Supplies:
			
			lTypeName.text = "补给";
			
			suppliesFront.color = FocusColor;
			
			scale = buttonSupplies.transform.localPosition;
			scale.y = FocusYpos;
			buttonSupplies.transform.localPosition = scale;
			break;
			
		case ShopWindow.Horse:

			lTypeName.text = "马";
			
			horseFront.color = FocusColor;
			
			scale = buttonHorse.transform.localPosition;
			scale.y = FocusYpos;
			buttonHorse.transform.localPosition = scale;
			break;

		case ShopWindow.Box:

			lTypeName.text = "箱子";
			
			boxFront.color = FocusColor;
			
			scale = buttonBox.transform.localPosition;
			scale.y = FocusYpos;
			buttonBox.transform.localPosition = scale;
			break;
		}

	}
	
	public void SetEquipList(ShopWindow type)
	{
		// Both weapon panels are hidden on any tab change; SetDefaultState or a click shows them
		// again.
		uiShop.uiKnifeInfo.Hide();
		uiShop.uiPentagon.Hide();

		switch(type)
		{
		case ShopWindow.Clothes:

			List<int> clothesIDs = ClothesLoader.GetClothesKindIDs();
			GenerateItems(clothesIDs.Count);

			ClothesType clothesType;
			for(int i=0; i < equipmentList.Count; i++)
			{
				// The slot comes from position i % 3, so indices 0,3,6 become Head, 1,4,7 Body and
				// 2,5,8 Pants, and the ID list is read as head, body, pants repeating.
				if(i % 3 == 0)
					clothesType = ClothesType.Head;
				else if(i % 3 == 1)
					clothesType = ClothesType.Body;
				else
					clothesType = ClothesType.Pants;
				
				equipmentList[i].Show(this, i, clothesIDs[i], ShopWindow.Clothes, clothesType);
			}
			break;

		case ShopWindow.Weapon:

			List<int> gunIDs = GunLoader.GetGunKindIDs();
			List<int> knifeIDs = KnifeLoader.GetKnifeKindIDs();

			// Guns fill the first gunCount slots and knives follow. Example: with 5 guns, index 5
			// shows knifeIDs[0].
			int gunCount = gunIDs.Count;
			GenerateItems(gunIDs.Count + knifeIDs.Count);
			
			for(int i=0; i < equipmentList.Count; i++)
			{
				if(i < gunCount)
				{
					GunOriData gunOriData = GunLoader.GetGunOriData(gunIDs[i]);
					// RightGun and DoubleGun are listed as short guns; every other gun_type is
					// listed as long.
					switch((GunType)gunOriData.gun_type)
					{
					case GunType.RightGun:
					case GunType.DoubleGun:
						equipmentList[i].Show(this, i, gunIDs[i], ShopWindow.Weapon, WeaponType.Gun_Short);
						break;
						
					default:
						equipmentList[i].Show(this, i, gunIDs[i], ShopWindow.Weapon, WeaponType.Gun_Long);
						break;
					}
				}
				else
					equipmentList[i].Show(this, i, knifeIDs[i - gunCount], ShopWindow.Weapon, WeaponType.Knife);
			}
			break;

		case ShopWindow.Horse:
			
			List<int> horseIDs = HorseLoader.GetHorseKindIDs();

			GenerateItems(horseIDs.Count);

			for(int i=0;i<equipmentList.Count;i++)
				equipmentList[i].Show(this, i, horseIDs[i], ShopWindow.Horse);

			break;

		case ShopWindow.Supplies:
			
			List<int> bulletIDs = BulletLoader.GetBulletKindIDs();
			List<int> bloodIDs = BloodLoader.GetBloodKindIDs();
			
			int bulletCount = bulletIDs.Count;
			int bloodCount = bloodIDs.Count;
			GenerateItems(bulletIDs.Count + bloodIDs.Count);
			
			//供补给显示序列参考
			for(int i=0; i < bulletIDs.Count; i++)
			{
				equipmentList[2 * i].Show(this, 2 * i, bulletIDs[i], ShopWindow.Supplies, SupplyType.Bullet);
			}
			
			for(int i=0; i < bloodIDs.Count; i++)
			{
				equipmentList[2 * i+1].Show(this, 2 * i+1, bloodIDs[i], ShopWindow.Supplies, SupplyType.Blood);
			}
			break;
		case ShopWindow.Box:

			List<int> boxIDs = BoxLoader.GetBoxKindIDs();

			GenerateItems(boxIDs.Count);
			for(int i=0;i<equipmentList.Count;i++)
				equipmentList[i].Show(this, i, boxIDs[i], ShopWindow.Box);

			break;
		}

		UpdateItems(type);

	}


	void GenerateItems(int number)
	{
		// Resizes equipmentList to number items. To grow, it first takes items from the end of
		// destroyedList, then instantiates the prefab for the rest; to shrink, it moves the tail
		// into the pool. Example: 4 listed, 3 pooled and 9 needed means 3 reused and 2
		// instantiated.
		int listCount = equipmentList.Count;

		if(listCount < number)
		{
			int num = number - listCount;
			int num2 = Mathf.Min(num, destroyedList.Count);
			
			List<UI_Shop_EquipmentItem> range = destroyedList.GetRange(destroyedList.Count - num2, num2);
			destroyedList = destroyedList.GetRange(0, destroyedList.Count - num2);
			
			GameObject obj;
			
			for(int i=0; i < range.Count; i++)
			{
				equipmentList.Add(range[i]);
				obj = range[i].gameObject;
				obj.transform.parent = uiGrid.transform;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localScale = Vector3.one;
				
				obj.SetActiveRecursively(true);
				// Reparenting needs ParentHasChanged so the NGUI widget finds its new panel.
				obj.GetComponent<UIWidget>().ParentHasChanged();
			}
			
			listCount = equipmentList.Count;
			for(int i=listCount; i < number; i++)
			{
				// New instances are not activated explicitly; they keep the prefab's active state.
				obj = Instantiate(ShopItemPrefab) as GameObject;
				equipmentList.Add(obj.GetComponent<UI_Shop_EquipmentItem>());
				obj.transform.parent = uiGrid.transform;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localScale = Vector3.one;
				
				obj.GetComponent<UIWidget>().ParentHasChanged();
			}
		}
		else if(listCount > number)
		{
			List<UI_Shop_EquipmentItem> range = equipmentList.GetRange(number, listCount - number);
			equipmentList = equipmentList.GetRange(0, number);
			
			GameObject obj;

			for(int i=0; i < range.Count; i++)
			{
				destroyedList.Add(range[i]);
				obj = range[i].gameObject;
				// Shrunk items are deactivated and parked under DestroyedParent so they can be
				// reused later.
				obj.SetActiveRecursively(false);
				obj.transform.parent = DestroyedParent;
				obj.GetComponent<UIWidget>().ParentHasChanged();
			}
		}
		

		// Lays out the grid and resets the scroll now; the coroutine resets again one frame later.
		uiGrid.Reposition();
		
		uiScrollView.ResetPosition();
		StartCoroutine(ScrollToFirstItem());
		scrollViewPanel.SetDirty();
	}

	IEnumerator ScrollToFirstItem()
	{
		// Waits one frame so the reset happens after the grid and panel have updated.
		yield return null;
		uiScrollView.ResetPosition();

		//显示数量小于6个时不可拖动且需要回弹
		if(equipmentList.Count <= 6 && equipmentList.Count != 0)
			uiScrollView.ShouldRestrictWithinBounds = false;
		else
			uiScrollView.ShouldRestrictWithinBounds = true;

		uiScrollView.onDragFinished = OnDragFinished;

		// The home position is captured only when there are items to return to.
		if(equipmentList.Count > 0)
			localPosition = uiScrollView.transform.localPosition; 
	}

	public void OnDragFinished ()
	{
		// Springs the panel back to the captured home position at speed 13 with strength 8, only
		// for short lists and only with MomentumAndSpring drag.
		if(equipmentList.Count <= 6 && equipmentList.Count != 0&&uiScrollView.dragEffect == UIScrollView.DragEffect.MomentumAndSpring)
			SpringPanel.Begin(uiScrollView.GetComponent<UIPanel>().gameObject, localPosition, 13f).strength = 8f;
	}
	
	public void SetModelType(ShopWindow type)
	{
		// All four backdrops are switched off and then only the category's set is switched on.
		// Clothes, horse and weapon show the model view only when GameSystemSetting allows it;
		// boxes and supplies always show it. The default case leaves the backdrops off and the
		// model view untouched.
		CommonModelBack.SetActiveRecursively(false);
		SupplyBack.SetActiveRecursively(false);
		WeaponModelBack.SetActiveRecursively(false);
		ComonPictureBack.SetActiveRecursively(false);

		switch(type)
		{
		case ShopWindow.Clothes:
			CommonModelBack.SetActiveRecursively(true);
			ComonPictureBack.SetActiveRecursively(true);

			UI_Shop_Model.Instance.SetModelType(ShopModelType.Player);
			if(GameSystemSetting.ShouldShowShopPlayerModel())
				uiShop.uiModelUI.Show( UI_Shop_Model.Instance.GetModelTexture() );
			else
				uiShop.uiModelUI.Hide();
			break;

		case ShopWindow.Horse:
			CommonModelBack.SetActiveRecursively(true);
			ComonPictureBack.SetActiveRecursively(true);

			UI_Shop_Model.Instance.SetModelType(ShopModelType.Horse);
			if(GameSystemSetting.ShouldShowShopHorseModel())
				uiShop.uiModelUI.Show( UI_Shop_Model.Instance.GetModelTexture() );
			else
				uiShop.uiModelUI.Hide();
			break;
			
		case ShopWindow.Weapon:
			WeaponModelBack.SetActiveRecursively(true);

			UI_Shop_Model.Instance.SetModelType(ShopModelType.Weapon);
			if(GameSystemSetting.ShouldShowShopWeaponModel())
				uiShop.uiModelUI.Show( UI_Shop_Model.Instance.GetModelTexture() );
			else
				uiShop.uiModelUI.Hide();
			break;

		case ShopWindow.Box:
			CommonModelBack.SetActiveRecursively(true);
			SupplyBack.SetActiveRecursively(true);

			UI_Shop_Model.Instance.SetModelType(ShopModelType.Box);
			uiShop.uiModelUI.Show( UI_Shop_Model.Instance.GetModelTexture() );
			break;

		case ShopWindow.Supplies:
			CommonModelBack.SetActiveRecursively(true);
			SupplyBack.SetActiveRecursively(true);

			UI_Shop_Model.Instance.SetModelType(ShopModelType.Supply);
			uiShop.uiModelUI.Show( UI_Shop_Model.Instance.GetModelTexture() );
			break;

		default:
			UI_Shop_Model.Instance.SetModelType(ShopModelType.Null);
			break;
		}
	}

	/// <summary>
	/// A price equal to the balance counts as enough; any price type other than Gem or Gold returns
	/// false.
	/// </summary>
	public bool MoneyEnough(PriceType priceType, int priceCost)
	{
		switch(priceType)
		{
		case PriceType.Gem:
			return GameDataSave.Gem >= priceCost;
		case PriceType.Gold:
			return GameDataSave.Gold >= priceCost;
		}
		return false;
	}
	
	/// <summary>
	/// Adds the negative of the cost and does no balance check, so callers test MoneyEnough first;
	/// other price types do nothing.
	/// </summary>
	public void MoneyDeduct(PriceType priceType, int priceCost)
	{
		switch(priceType)
		{
		case PriceType.Gem:
			GameDataSave.AddGem(-priceCost);
			break;
		case PriceType.Gold:
			GameDataSave.AddGold(-priceCost);
			break;
		}
	}
	
	private void UpdateItems(ShopWindow type)
	{
		// Every tab refreshes its item sprites; only the weapon tab also sets the three slot
		// icons.
		for(int i=0;i<equipmentList.Count;i++)
			equipmentList[i].UpdateSprite();

		MyPlayerRealtimeData myPlayerRealtimeData = MyPlayerLoader.GetMyPlayerRealtimeData();

		switch(type)
		{
		case ShopWindow.Weapon:

			WeaponGunShort.gameObject.SetActiveRecursively(false);
			WeaponGunLong.gameObject.SetActiveRecursively(false);
			WeaponKnife.gameObject.SetActiveRecursively(false);

			for(int i=0;i<equipmentList.Count;i++)
			{
				switch(equipmentList[i].weaponType)
				{
				case WeaponType.Gun_Short:

					if(myPlayerRealtimeData.pistol_ID == equipmentList[i].ID)
					{
						WeaponGunShort.gameObject.SetActiveRecursively(true);
						// The icon name is looked up by list index i, so UIPlayingWeaponName must
						// follow equipmentList's weapon order.
						WeaponGunShort.spriteName = MyString.UIPlayingWeaponName[i];
					}
					break;
				case WeaponType.Gun_Long:
					if(myPlayerRealtimeData.long_gun_ID == equipmentList[i].ID)
					{
						WeaponGunLong.gameObject.SetActiveRecursively(true);
						WeaponGunLong.spriteName = MyString.UIPlayingWeaponName[i];
					}
					break;

				case WeaponType.Knife:
					if(myPlayerRealtimeData.knife_ID == equipmentList[i].ID)
					{
						WeaponKnife.gameObject.SetActiveRecursively(true);
						WeaponKnife.spriteName = MyString.UIPlayingWeaponName[i];
					}
					break;
				}
			}

			// Each slot was deactivated above and is reactivated only on a match, so a slot still
			// inactive here gets its default icon.
			if(WeaponGunShort.gameObject.active == false)
			{
				WeaponGunShort.gameObject.SetActiveRecursively(true);
				WeaponGunShort.spriteName = "Icon_Pistol";
			}

			if(WeaponGunLong.gameObject.active == false)
			{
				WeaponGunLong.gameObject.SetActiveRecursively(true);
				WeaponGunLong.spriteName = "Icon_Shotgun";
			}

			if(WeaponKnife.gameObject.active == false)
			{
				WeaponKnife.gameObject.SetActiveRecursively(true);
				WeaponKnife.spriteName = "Icon_knige";
			}
			break;
		}
		
	}

	//更新购买状态
	public void UpdateItemState()
	{
		// Refreshes only the buy and own sprites, without the weapon slot icons.
		for(int i=0;i<equipmentList.Count;i++)
			equipmentList[i].UpdateSprite();
	}
	
	private void SetDefaultState(ShopWindow type)
	{
		// Hides the four info panels, then selects and shows whatever the player currently has for
		// this tab.
		uiShop.uiClothesInfo.Hide();
		uiShop.uiBoxInfo.Hide();
		uiShop.uiSupply.Hide();
		uiShop.uiHorseInfo.Hide();
		
		MyPlayerRealtimeData myPlayerRealtimeData = MyPlayerLoader.GetMyPlayerRealtimeData();

		switch(type)
		{
		case ShopWindow.Clothes:

			UI_Shop_Model.Instance.ClothesChangeClicked(ClothesType.Head, myPlayerRealtimeData.head_ID);
			UI_Shop_Model.Instance.ClothesChangeClicked(ClothesType.Body, myPlayerRealtimeData.body_ID);
			UI_Shop_Model.Instance.ClothesChangeClicked(ClothesType.Pants, myPlayerRealtimeData.pant_ID);

			for(int i=0; i<equipmentList.Count; i++)
			{
				if(equipmentList[i].clothesType == ClothesType.Head && equipmentList[i].ID == myPlayerRealtimeData.head_ID)
				{
					equipmentList[i].EnableBackFrame(true);
					// For clothes all three worn items get frames, but curCenterItem is set only
					// to the head item.
					curCenterItem = equipmentList[i];
				}

				if(equipmentList[i].clothesType == ClothesType.Body && equipmentList[i].ID == myPlayerRealtimeData.body_ID)
				{
					equipmentList[i].EnableBackFrame(true);
				}
				
				if(equipmentList[i].clothesType == ClothesType.Pants && equipmentList[i].ID == myPlayerRealtimeData.pant_ID)
				{
					equipmentList[i].EnableBackFrame(true);
				}
			}

			uiShop.uiClothesInfo.Show(myPlayerRealtimeData.head_ID, myPlayerRealtimeData.body_ID, myPlayerRealtimeData.pant_ID);
			break;

		case ShopWindow.Weapon:

			// The weapon tab always opens on the pistol, even when a knife or long gun is
			// equipped.
			UI_Shop_Model.Instance.WeaponChangeClicked(WeaponType.Gun_Short, myPlayerRealtimeData.pistol_ID);
			uiShop.uiPentagon.Show(myPlayerRealtimeData.pistol_ID);
			uiShop.uiKnifeInfo.Hide();

			for(int i=0; i<equipmentList.Count; i++)
			{
				if(equipmentList[i].weaponType == WeaponType.Gun_Short && equipmentList[i].ID == myPlayerRealtimeData.pistol_ID)
				{
					equipmentList[i].EnableBackFrame(true);
					curCenterItem = equipmentList[i];
				}
			}

			break;
		case ShopWindow.Horse:

			UI_Shop_Model.Instance.HorseChangeClicked(myPlayerRealtimeData.horse_ID);

			for(int i=0; i<equipmentList.Count; i++)
			{
				if(equipmentList[i].ID == myPlayerRealtimeData.horse_ID)
				{
					equipmentList[i].EnableBackFrame(true);
					curCenterItem = equipmentList[i];
				}
			}
			uiShop.uiHorseInfo.Show(myPlayerRealtimeData.horse_ID);
			break;

		case ShopWindow.Supplies:

			// Index 0 is the first bullet because of the even/odd layout; it stays 0 when no gun
			// is in use or no bullet matches the gun's bullet_ID.
			int defaultIndex = 0;
			MyPlayerRealtimeData playerData = MyPlayerLoader.GetMyPlayerRealtimeData();
			if(playerData.isUsingGun)
			{
				GunOriData gunOriData = GunLoader.GetGunOriData(playerData.gun_kind_ID);
				for(int i=0; i<equipmentList.Count; i++)
				{
					if(equipmentList[i].supplyType == SupplyType.Bullet && equipmentList[i].ID == gunOriData.bullet_ID)
					{
						defaultIndex = i;
						break;
					}
				}
			}

			UI_Shop_Model.Instance.SupplayChangeClicked(equipmentList[defaultIndex].supplyType, equipmentList[defaultIndex].ID);
			equipmentList[defaultIndex].EnableBackFrame(true);
			curCenterItem = equipmentList[defaultIndex];
			uiShop.uiSupply.Show(equipmentList[defaultIndex].supplyType, equipmentList[defaultIndex].ID);
			
			break;

		case ShopWindow.Box:

			// Boxes always default to the first listed box.
			UI_Shop_Model.Instance.BoxChangeClicked(equipmentList[0].ID);
			equipmentList[0].EnableBackFrame(true);
			curCenterItem = equipmentList[0];
			uiShop.uiBoxInfo.Show(equipmentList[0].ID);
			break;
		}
	}	
	#endregion
	#region Backframe Getter and Setter
	private void SetCenteredItem(UI_Shop_EquipmentItem item)
	{
		// For clothes, only frames of the same clothesType are cleared, so head, body and pants
		// each keep one highlighted item; every other category clears all frames. Indexing by
		// uiIndex works because each item's uiIndex equals its list position.
		curCenterItem = item;

		switch(item.shopType)
		{
		case ShopWindow.Clothes:

			for(int i=0; i < equipmentList.Count; i ++)
			{
				if(equipmentList[i].clothesType == item.clothesType)
				{
					equipmentList[i].EnableBackFrame(false);
				}
			}

			equipmentList[item.uiIndex].EnableBackFrame(true);

			break;

		case ShopWindow.Horse:

			for(int i=0; i < equipmentList.Count; i++)
			{
				equipmentList[i].EnableBackFrame(false);
			}

			equipmentList[item.uiIndex].EnableBackFrame(true);

			break;

		case ShopWindow.Weapon:

			for(int i=0; i < equipmentList.Count; i++)
			{
				equipmentList[i].EnableBackFrame(false);
			}

			equipmentList[item.uiIndex].EnableBackFrame(true);

			
			break;

		case ShopWindow.Supplies:

			for(int i=0; i < equipmentList.Count; i++)
			{
				equipmentList[i].EnableBackFrame(false);
			}
			
			equipmentList[item.uiIndex].EnableBackFrame(true);
			
			break;

		case ShopWindow.Box:

			for(int i=0; i < equipmentList.Count; i++)
			{
				equipmentList[i].EnableBackFrame(false);
			}

			equipmentList[item.uiIndex].EnableBackFrame(true);
			break;
		}

		backFrameIndex = item.uiIndex;
	}

	/// <summary>
	/// Returns 0 when nothing is selected, which callers cannot tell apart from an item whose ID is
	/// 0.
	/// </summary>
	public int GetCurItemID()
	{
		if(curCenterItem != null)
			return curCenterItem.ID;

		return 0;
	}

	/// <summary>
	/// Returns 0 when nothing is selected, the same value as the first item's index.
	/// </summary>
	public int GetCurItemUIindex()
	{
		if(curCenterItem != null)
			return curCenterItem.uiIndex;
		
		return 0;
	}
	#endregion

	public void HideBuyForTutorial()
	{
		// Only the long gun with ID 121 keeps a buy button, shown as free: price 0, currency
		// sprites and money label hidden, free label shown. It becomes WeaponItem, which Update
		// watches. Every other item's buy button is hidden.
		for(int i=0;i<equipmentList.Count;i++)
		{
			if(equipmentList[i].weaponType == WeaponType.Gun_Long && equipmentList[i].ID == 121)
			{
				equipmentList[i].buttonBuy.gameObject.SetActiveRecursively(true);
				equipmentList[i].spriteGem.gameObject.SetActiveRecursively(false);
				equipmentList[i].spriteGold.gameObject.SetActiveRecursively(false);
				equipmentList[i].labelMoney.gameObject.SetActiveRecursively(false);
				equipmentList[i].labelFree.gameObject.SetActiveRecursively(true);
				// A priceCost of 0 passes MoneyEnough and deducts nothing when bought.
				equipmentList[i].priceCost = 0;

				WeaponItem = equipmentList[i];
			}
			else
				equipmentList[i].buttonBuy.gameObject.SetActiveRecursively(false);
		}

	}
	
}
