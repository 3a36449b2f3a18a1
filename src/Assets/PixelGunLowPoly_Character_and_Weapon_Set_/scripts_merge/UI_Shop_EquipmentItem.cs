/*
 * Drives one cell of a shop list. The owning list calls Show to bind the cell to an item ID, a
 * shop category and a sub-type. Show does not redraw, so UpdateSprite must follow; it dispatches
 * on shopType and the sub-type to one per-category method. Each of those reads static item data
 * and the player's ownership and equipped IDs, then calls SetButtonState and usually
 * SetButtonMoney. Buy, equip and background clicks are passed back to the list with this cell as
 * argument, while open goes straight to the shop's box view.
 */
using UnityEngine;

public class UI_Shop_EquipmentItem : MonoBehaviour {
	/// <summary>
	/// Assigned in Show; ButtonOnClicked reaches the list and the shop through it, so Show must run
	/// before any click arrives.
	/// </summary>
	private UI_Shop_EquipmentList uiEquipmentList;
	public UIButton buttonBackground;
	public UIButton buttonBuy;
	public UIButton buttonOpen;
	public UIButton buttonEquip;
	public UISprite spriteItem;
	public UISprite spriteBackGround;
	/// <summary>
	/// EnableBackFrame copies one of these two colours into the sprite and into both the button's
	/// default and hover colours, so hovering never changes the tint.
	/// </summary>
	public Color NormalColor = Color.gray;
	public Color FocusColor = new Color(0.65f,0.65f,0.65f,1.0f);
	public UILabel labelName;
	public GameObject objectEquiped;
	public GameObject objectMoney;
	public UISprite spriteGem;
	public UISprite spriteGold;
	public UILabel labelMoney;
	public UILabel labelFree;
	public GameObject objectDefence;
	public UILabel labelDefence;
	public GameObject objectBulletNum;
	public UILabel lBulletNum;
	/// <summary>
	/// Of these three, only the one matching shopType is set by Show and read during the redraw.
	/// </summary>
	public ClothesType clothesType;
	public WeaponType weaponType;
	public SupplyType supplyType;
	[HideInInspector]
	public ShopWindow shopType = ShopWindow.Null;
	/// <summary>
	/// Indexes the MyString sprite-name arrays for every category except clothes, which index by
	/// the item data's src_index instead.
	/// </summary>
	public int uiIndex = -1;
	public int ID;
	[HideInInspector]
	public PriceType priceType;
	[HideInInspector]
	public int priceCost;
	
	private ShopButtonState buttonState;
	// Use this for initialization
	void Start () {
		// Only these three buttons are hooked here; buttonBackground gets no listener in this
		// file.
		UIEventListener.Get(buttonBuy.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonEquip.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonOpen.gameObject).onClick = ButtonOnClicked;
	
	}
	
	/// <summary>
	/// param is unboxed as int for Weapon, Clothes and Supplies, so it must hold a boxed int there,
	/// and null would throw. Horse and Box ignore it.
	/// </summary>
	public void Show(UI_Shop_EquipmentList uiParent, int _uiIndex, int _ID, ShopWindow _shopType, object param = null)
	{
		uiEquipmentList = uiParent;
		uiIndex = _uiIndex;
		shopType = _shopType;
		ID = _ID;
		
		switch(_shopType)
		{
		case ShopWindow.Weapon:
			weaponType = (WeaponType)(int)param;
			break;
		case ShopWindow.Clothes:
			clothesType = (ClothesType)(int)param;
			break;
		case ShopWindow.Supplies:
			supplyType = (SupplyType)(int)param;
			break;
		}
		
		// Every Show starts the cell in the unfocused colour.
		EnableBackFrame(false);
	}
	
	public void EnableButtons()
	{
		buttonBuy.enabled = true;
		buttonOpen.enabled = true;
		buttonBackground.enabled = true;
		buttonEquip.enabled = true;
	}
	
	public void DisableButtons()
	{
		buttonBuy.enabled = false;
		buttonOpen.enabled = false;
		buttonBackground.enabled = false;
		buttonEquip.enabled = true;
	}
	
	public void ButtonOnClicked(GameObject button) 
	{
		// The clicked object is matched against each button's GameObject in turn; an object
		// matching none of them does nothing.
		if (button == buttonBuy.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			uiEquipmentList.ButtonItemBuyClicked(this);
			// This tutorial event is sent only while both tutorial flags are false and a GameCtrl
			// instance exists, and it is sent after the list has handled the purchase.
			if(!GameDataSave.HasPlayedTutorial && !GameDataSave.TutorialStoreFinshed){
				if(GameCtrl.GetInstance() != null)
					AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.guide_8_buy_shotgun);
			}
		}
		else if (button == buttonBackground.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_paper);
			uiEquipmentList.ButtonItemBackClicked(this);
		}
		else if (button == buttonEquip.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			uiEquipmentList.ButtonItemEquipClicked(this);
			// Under the same tutorial guard, the FSM message goes from sender -1 to the game
			// control entity after the list has processed the equip.
			if(!GameDataSave.HasPlayedTutorial && !GameDataSave.TutorialStoreFinshed)
			{
				if(GameCtrl.GetInstance() != null)
				{
					MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().gameCtrlEntity.ID(), 
									FSMMessageType.ClickedButtonEquiped);
				}
			}
		}
		else if (button == buttonOpen.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			// Opening skips the list's handlers and shows the box view for this cell's ID.
			uiEquipmentList.uiShop.uiBoxGet.Show(ID);
		}
	}
	
	public void UpdateSprite()
	{
		// Both optional rows are hidden first, and only UpdateClothes and UpdateBullet turn theirs
		// back on. A cell that moves to another category therefore keeps no stale row.
		objectDefence.SetActiveRecursively(false);
		objectBulletNum.SetActiveRecursively(false);
		switch(shopType)
		{
		case ShopWindow.Weapon:
			switch(weaponType)
			{
			case WeaponType.Gun:
				UpdateGun();
				break;
			// Gun and Shotgun share UpdateGun, which checks both weapon slots. A weapon or supply
			// sub-type not listed here leaves the labels and buttons as they were.
			case WeaponType.Shotgun:
				UpdateGun();
				break;
			case WeaponType.Knife:
				UpdateKnife();
				break;
			}
			break;
		case ShopWindow.Clothes:
			UpdateClothes();
			break;
		case ShopWindow.Supplies:
			switch(supplyType)
			{
			case SupplyType.Bullet:
				UpdateBullet();
				break;
			case SupplyType.Blood:
				UpdateBlood();
				break;
			}
			break;
		case ShopWindow.Horse:
			UpdateHorse();
			break;
		case ShopWindow.Box:
			UpdateBox();
			break;
		}
	}
	
	public void EnableBackFrame(bool enable)
	{
		if(enable)
		{
			spriteBackGround.color = FocusColor;
			buttonBackground.defaultColor = FocusColor;
			buttonBackground.hover = FocusColor;
		}
		else
		{
			spriteBackGround.color = NormalColor;
			buttonBackground.defaultColor = NormalColor;
			buttonBackground.hover = NormalColor;
		}
	}
	
	private void UpdateClothes()
	{
		ClothesOriData oriData = ClothesLoader.GetClothesOriDataID(ID);
		// Clothes choose their sprite by src_index rather than uiIndex, so their sprite does not
		// depend on the cell's list position.
		spriteItem.spriteName = MyString.ClothesUIName[oriData.src_index];
		spriteItem.MakePixelPerfect();
		labelName.text = oriData.name;
		objectDefence.SetActiveRecursively(true);
		labelDefence.text = oriData.hp.ToString();
		
		MyPlayerRealtimeData playerRTdata = MyPlayerLoader.GetMyPlayerRealtimeData();
		if(ClothesLoader.GetClothesRealtimeData(ID).own)
		{
			// The equipped check compares against the player slot that matches clothesType. A type
			// outside these three leaves the previous button state in place.
			switch(clothesType)
			{
			case ClothesType.Head:
				if(playerRTdata.head_ID == ID)
				{
					SetButtonState(ShopButtonState.Equiped);
				}
				else
				{
					SetButtonState(ShopButtonState.Owned);
				}
				break;
			case ClothesType.Body:
				if(playerRTdata.body_ID == ID)
				{
					SetButtonState(ShopButtonState.Equiped);
				}
				else
				{
					SetButtonState(ShopButtonState.Owned);
				}
				break;
			case ClothesType.Pants:
				if(playerRTdata.pant_ID == ID)
				{
					SetButtonState(ShopButtonState.Equiped);
				}
				else
				{
					SetButtonState(ShopButtonState.Owned);
				}
				break;
			}
			// Owned items zero the price, so priceCost reads 0 for them.
			SetButtonMoney(0,0);
		}
		else
		{
			SetButtonState(ShopButtonState.Buy);
			SetButtonMoney(oriData.price_gold, oriData.price_gem);
		}
	}
	
	private void UpdateBox()
	{
		BoxOriData oriData = BoxLoader.GetBoxOriData(ID);
		// One realtime record holds a pending-reward flag for each box tier. Each case reads the
		// flag for this box's type.
		BoxRealtimeData realtimeData = BoxLoader.GetBoxRealtimeData();
		labelName.text = oriData.name;
		
		spriteItem.spriteName = MyString.BoxsUIName[uiIndex];
		spriteItem.MakePixelPerfect();
		
		switch(oriData.boxType)
		{
		case BoxType.Wooden:
			if(realtimeData.HasLaterRewardWooden)
			{
				// The Open branch skips SetButtonMoney, so priceType and priceCost keep their
				// earlier values.
				SetButtonState(ShopButtonState.Open);
			}
			else
			{
				SetButtonState(ShopButtonState.Buy);
				SetButtonMoney(oriData.price_gold,oriData.price_gem);
			}
			break;
		case BoxType.Bronze:
			if(realtimeData.HasLaterRewardBronze)
			{
				SetButtonState(ShopButtonState.Open);
			}
			else
			{
				SetButtonState(ShopButtonState.Buy);
				SetButtonMoney(oriData.price_gold,oriData.price_gem);
			}
			break;
		case BoxType.Silver:
			if(realtimeData.HasLaterRewardSilver)
			{
				SetButtonState(ShopButtonState.Open);
			}
			else
			{
				SetButtonState(ShopButtonState.Buy);
				SetButtonMoney(oriData.price_gold,oriData.price_gem);
			}
			break;
		case BoxType.Gold:
			if(realtimeData.HasLaterRewardGold)
			{
				SetButtonState(ShopButtonState.Open);
			}
			else
			{
				SetButtonState(ShopButtonState.Buy);
				SetButtonMoney(oriData.price_gold,oriData.price_gem);
			}
			break;
		}
		
	}
	
	private void UpdateGun()
	{
		GunOriData oriData = GunLoader.GetGunOriData(ID);
		GunRealtimeData realtimeData = GunLoader.GetGunRealtimeData(ID);
		labelName.text = oriData.name;
		spriteItem.spriteName = MyString.UIShopWeaponName[uiIndex];
		spriteItem.MakePixelPerfect();
		
		MyPlayerRealtimeData playerRTdata = MyPlayerLoader.GetMyPlayerRealtimeData();
		if(realtimeData.own)
		{
			// A gun counts as equipped if its ID sits in either the pistol slot or the long-gun
			// slot.
			if(playerRTdata.pistol_ID == ID || playerRTdata.long_gun_ID == ID)
			{
				SetButtonState(ShopButtonState.Equiped);
			}
			else
			{
				SetButtonState(ShopButtonState.Owned);
			}
			SetButtonMoney(0,0);
		}
		else
		{
			SetButtonState(ShopButtonState.Buy);
			SetButtonMoney(oriData.price_gold, oriData.price_gem);
		}
	}
	
	private void UpdateKnife()
	{
		KnifeOriData oriData = KnifeLoader.GetKnifeOriData(ID);
		KnifeRealtimeData realtimeData = KnifeLoader.GetKnifeRealtimeData(ID);
		labelName.text = oriData.name;
		spriteItem.spriteName = MyString.UIShopWeaponName[uiIndex];
		spriteItem.MakePixelPerfect();
		MyPlayerRealtimeData playerRTdata = MyPlayerLoader.GetMyPlayerRealtimeData();
		if(realtimeData.own)
		{
			if(playerRTdata.knife_ID == ID)
			{
				SetButtonState(ShopButtonState.Equiped);
			}
			else
			{
				SetButtonState(ShopButtonState.Owned);
			}
			SetButtonMoney(0,0);
		}
		else
		{
			SetButtonState(ShopButtonState.Buy);
			SetButtonMoney(oriData.price_gold, oriData.price_gem);
		}
	}
	
	private void UpdateHorse()
	{
		HorseOriData oriData = HorseLoader.GetHorseOriDataID(ID);
		HorseRealtimeData realtimeData = HorseLoader.GetHorseRealtimeData(ID);
		labelName.text = oriData.name;
		spriteItem.spriteName = MyString.HorsesUIName[uiIndex];
		spriteItem.MakePixelPerfect();
		
		MyPlayerRealtimeData playerRTdata = MyPlayerLoader.GetMyPlayerRealtimeData();
		if(realtimeData.own)
		{
			if(playerRTdata.horse_ID == ID)
			{
				SetButtonState(ShopButtonState.Equiped);
			}
			else
			{
				SetButtonState(ShopButtonState.Owned);
			}
			SetButtonMoney(0,0);
		}
		else
		{
			SetButtonState(ShopButtonState.Buy);
			SetButtonMoney(oriData.price_gold, oriData.price_gem);
		}
	}
	
	/// <summary>
	/// Bullets are always offered for purchase, however many the player already owns.
	/// </summary>
	private void UpdateBullet()
	{
		BulletOriData oriData = BulletLoader.GetBulletOriData(ID);
		objectBulletNum.SetActiveRecursively(true);
		// For example, sell_num 30 displays as "x30".
		lBulletNum.text = "x" + oriData.sell_num.ToString();
		labelName.text = oriData.name;
		spriteItem.spriteName = MyString.BulletsBloodUIName[uiIndex];
		spriteItem.MakePixelPerfect();
		SetButtonState(ShopButtonState.Buy);
		SetButtonMoney(oriData.price_gold, oriData.price_gem);
	}
	
	private void UpdateBlood()
	{
		Debug.Log("+++ UI_Shop_EquipmentItem.UpdateBlood()");
		BloodOriData oriData = BloodLoader.GetBloodOriData(ID);
		labelName.text = oriData.name;
		
		spriteItem.spriteName = MyString.BulletsBloodUIName[uiIndex];
		spriteItem.MakePixelPerfect();
		SetButtonState(ShopButtonState.Buy);
		SetButtonMoney(oriData.price_gold, oriData.price_gem);
		// The second call replaces the price just set: priceCost becomes 0 and the free label
		// shows, but priceType stays at what the first call chose.
		if(!AssetsManager.isWhite){
			SetButtonMoney(0, 0);
		}
	}
	
	private void SetButtonState(ShopButtonState state)
	{
		buttonState = state;
		// Each state shows exactly one of the open, buy or equip buttons, or else the equipped
		// marker, and the money row appears only in Buy.
		switch(buttonState)
		{
		case ShopButtonState.Owned:
			buttonOpen.gameObject.SetActiveRecursively(false);
			buttonBuy.gameObject.SetActiveRecursively(false);
			buttonEquip.gameObject.SetActiveRecursively(true);
			objectMoney.SetActiveRecursively(false);
			objectEquiped.SetActiveRecursively(false);
			break;
		case ShopButtonState.Buy:
			buttonOpen.gameObject.SetActiveRecursively(false);
			buttonBuy.gameObject.SetActiveRecursively(true);
			buttonEquip.gameObject.SetActiveRecursively(false);
			objectMoney.SetActiveRecursively(true);
			objectEquiped.SetActiveRecursively(false);
			break;
		case ShopButtonState.Equiped:
			buttonOpen.gameObject.SetActiveRecursively(false);
			buttonBuy.gameObject.SetActiveRecursively(false);
			buttonEquip.gameObject.SetActiveRecursively(false);
			objectMoney.SetActiveRecursively(false);
			objectEquiped.SetActiveRecursively(true);
			break;
		case ShopButtonState.Open:
			buttonOpen.gameObject.SetActiveRecursively(true);
			buttonBuy.gameObject.SetActiveRecursively(false);
			buttonEquip.gameObject.SetActiveRecursively(false);
			objectMoney.SetActiveRecursively(false);
			objectEquiped.SetActiveRecursively(false);
			break;
		}
	}
	
	private void SetButtonMoney(int gold, int gem)
	{
		// The free label is hidden first and reappears only in the zero-price branch.
		labelFree.gameObject.SetActiveRecursively(false);
		// Gem takes precedence over gold. With gold 500 and gem 20, the cell shows 20 gems, with
		// priceType Gem and priceCost 20. With gold 500 and gem 0, it shows 500 gold. Negative
		// values are treated like zero.
		if(gem > 0)
		{
			spriteGold.gameObject.SetActiveRecursively(false);
			spriteGem.gameObject.SetActiveRecursively(true);
			labelMoney.text = gem.ToString();
			priceType = PriceType.Gem;
			priceCost = gem;
		}
		else if(gold > 0)
		{
			spriteGold.gameObject.SetActiveRecursively(true);
			spriteGem.gameObject.SetActiveRecursively(false);
			labelMoney.text = gold.ToString();
			priceType = PriceType.Gold;
			priceCost = gold;
		}
		else
		{
			priceCost = 0;
			spriteGold.gameObject.SetActiveRecursively(false);
			spriteGem.gameObject.SetActiveRecursively(false);
			labelFree.gameObject.SetActiveRecursively(true);
			labelMoney.text = "";
		}
	}
}
