/*
 * Drives the in-play ammo panel: the shots counter, a button that opens the supplies shop and a
 * quick-buy offer that appears when the ammo for the current gun runs low. SetBulletsActive shows
 * the panel only while a gun is in use and asks the parent UI to check hints, CheckBuyBulletHints
 * compares stored ammo with a per-type minimum, and ShowBulletsAdd fills in the offer and records
 * which bullet type the buy button will purchase. BuyBullets checks the stock cap, pays in gold or
 * gems, adds ammo, then tells the game controller.
 */
using UnityEngine;

public class UI_PlayingUI_BulletCtrl : MonoBehaviour 
{
	public UI_PlayingUI uiPlaying;
	
	public UIButton buttonBulletsAdd;
	public UILabel labelBullets;
	public GameObject objectBuyBullets;
	public UIButton buttonBulletsBuy;
	public UILabel labelBuyCost;
	public UISprite spriteMoneyType;
	public UISprite spriteBuyBullet;
	
	public GameObject buyBulletWords;
	
	/// <summary>
	/// Bullet type the buy button purchases; it is set only by ShowBulletsAdd.
	/// </summary>
	int bulletID;
	
	void Start()
	{
		UIEventListener.Get(buttonBulletsAdd.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonBulletsBuy.gameObject).onClick = ButtonOnClicked;
		
		// The counter label is switched to the font held by AssetsManager.orignUiFont.
		labelBullets.useOrigFont = true;
		labelBullets.bitmapFont = AssetsManager.orignUiFont;
	}
	
	public void EnableButtons()
	{
		buttonBulletsAdd.isEnabled = true;
		buttonBulletsBuy.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonBulletsAdd.isEnabled = false;
		buttonBulletsBuy.isEnabled = false;
	}
	
	public void Show()
	{
		// The one-time buy tutorial text is hidden each time the panel is shown, and
		// CheckBuyBulletHints may show it again.
		buyBulletWords.SetActiveRecursively(false);
		
		MyPlayerRealtimeData playerRealData = MyPlayerLoader.GetMyPlayerRealtimeData();
		SetBulletsActive(playerRealData.gun_kind_ID, playerRealData.isUsingGun);
		
		if (GameCtrl.GetInstance() != null)
		{
			// Asks the player to refresh the ammo numbers, which exist only while a game
			// controller is present.
			GameCtrl.GetInstance().myPlayer.UpdateBullets();
		}
	}
	
	void ButtonOnClicked(GameObject button)
	{
		if(button == buttonBulletsAdd.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
			
			buyBulletWords.SetActiveRecursively(false);
			GameDataSave.HasShownBuyBulletTutorial = true;
			// The shop is not opened on phones flagged as very weak; a hint is shown instead.
			if (GameSystemSetting.IsVeryBadPhone())
			{
				UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.NotSupport);
				return;
			}
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Shop_Show, new ShopParam(ShopWindow.Supplies, UIWindows.PlayingUI,null));

			// During the first-run tutorial the click is forwarded to the tutorial flow, or the
			// tutorial text is hidden once the store tutorial has finished.
			if(!GameDataSave.HasPlayedTutorial && GameCtrl.GetInstance() != null)
			{
				//如果商店教程没结束，那就先不隐藏子弹补充按钮教程了
				if(!GameDataSave.TutorialStoreFinshed)
				{
					MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().gameCtrlEntity.ID(), FSMMessageType.ClickedButtonStore); 
				}
				else
				{
					UI_Manage.GetInstance().uiCommon.uiTutorial.HideAllWordsTemp();
				}
			}
		}
		else if (button == buttonBulletsBuy.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
			
			buyBulletWords.SetActiveRecursively(false);
			GameDataSave.HasShownBuyBulletTutorial = true;
			
			// After buying, the parent re-checks the shoot and reload buttons, since the ammo
			// count may have changed.
			BuyBullets(bulletID);
			uiPlaying.CheckShootAndReloadButton();
		}
	}
	
	public void UpdateGunBullets(int firstNum, int secondNum)
	{
		labelBullets.text = firstNum.ToString() + "/" + secondNum.ToString();
	}
	
	void BuyBullets(int ID)
	{
		BulletOriData bulletData = BulletLoader.GetBulletOriData(ID);
		
		// Purchase is refused with a hint when the stored ammo of that type is already at its cap.
		switch ((BulletType)bulletData.bullet_type)
		{
			case BulletType.Rilfe:
				if (GameDataSave.RilfeBullet >= GameDataSave.RilfeBulletMax)
				{
					UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull, 1.5f);
					return;
				}
				break;
			case BulletType.Shotgun:
				if (GameDataSave.ShotgunBullet >= GameDataSave.ShotgunBulletMax)
				{
					UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull, 1.5f);
					return;
				}
				break;
			case BulletType.Pistol:
				if (GameDataSave.PistolBullet >= GameDataSave.PistolBulletMax)
				{
					UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull, 1.5f);
					return;
				}
				break;
		}
		
		// A gold price above zero means gold is charged; otherwise the gem price is used, the same
		// rule ShowBulletsAdd uses for display.
		if (bulletData.price_gold > 0)
		{
			// Not enough currency opens that currency's top-up through the parent UI and returns
			// before anything is deducted.
			if (GameDataSave.Gold < bulletData.price_gold)
			{
				uiPlaying.CommonButtonClicked(UICommonButtons.GoldAdd);
				return; // lack of gold
			}
			
			GameDataSave.AddGold(-bulletData.price_gold);
		}
		else
		{	
			if (GameDataSave.Gem < bulletData.price_gem)
			{						
				uiPlaying.CommonButtonClicked(UICommonButtons.GemAdd);
				return; // lack of gem
			}
			
			GameDataSave.AddGem(-bulletData.price_gem);
		}
		
		switch ((BulletType)bulletData.bullet_type)
		{
			case BulletType.Rilfe:
				GameDataSave.RilfeBullet += bulletData.sell_num;
				// The purchase is clamped to the cap, e.g. 25 held, cap 30 and 20 sold gives 45,
				// stored as 30.
				GameDataSave.RilfeBullet = Mathf.Clamp(GameDataSave.RilfeBullet, 0, GameDataSave.RilfeBulletMax);
				break;
			case BulletType.Shotgun:
				GameDataSave.ShotgunBullet += bulletData.sell_num;
				GameDataSave.ShotgunBullet = Mathf.Clamp(GameDataSave.ShotgunBullet, 0, GameDataSave.ShotgunBulletMax);
				break;
			case BulletType.Pistol:
				GameDataSave.PistolBullet += bulletData.sell_num;
				GameDataSave.PistolBullet = Mathf.Clamp(GameDataSave.PistolBullet, 0, GameDataSave.PistolBulletMax);
				break;
		}
		
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
		
		if (GameCtrl.GetInstance() != null)
		{
			// Notifies the game controller only when one exists.
			GameCtrl.GetInstance().BuyedBullets();
		}
	}
	
	public void CheckBuyBulletHints(int gunID)
	{
		GunOriData gunData = GunLoader.GetGunOriData(gunID);
		
		int bulletNum = 0;
		// Default minimum for any other bullet type, whose count stays 0, so the offer is shown
		// for it once the tutorial is done.
		int bulletMin = 10;
		BulletOriData bulletData = BulletLoader.GetBulletOriData(gunData.bullet_ID);
		BulletType bulletType = (BulletType)bulletData.bullet_type;
		switch (bulletType)
		{
			case BulletType.Rilfe:
		 		bulletNum = GameDataSave.ReadRilfeBullet();
				// Minimums per type are rifle 30, pistol 20 and shotgun 15; e.g. a pistol with 12
				// rounds is below 20 and gets the offer, and the sprite index differs per type.
				spriteBuyBullet.spriteName = MyString.MinBulletsUI[0];
				bulletMin = 30;
				break;
				
			case BulletType.Shotgun:
		 		bulletNum = GameDataSave.ReadShotgunBullet();
				spriteBuyBullet.spriteName = MyString.MinBulletsUI[2];
				bulletMin = 15;
				break;
				
			case BulletType.Pistol:
				bulletNum = GameDataSave.ReadPistolBullet();
				spriteBuyBullet.spriteName = MyString.MinBulletsUI[1];
				bulletMin = 20;
				break;
		}
		
		// The offer is held back until the tutorial has been played.
		if (bulletNum < bulletMin && GameDataSave.HasPlayedTutorial)
		{
			ShowBulletsAdd(gunData.bullet_ID);
		}
		else
		{
			HideBulletsAdd();
		}
	}
	
	public void SetBulletsActive(int ID, bool isGun)
	{
		// Showing the panel goes through the parent UI's hint check with the given ID; hiding only
		// happens if the panel is currently active.
		if (isGun)
		{
			this.gameObject.SetActiveRecursively(true);
			uiPlaying.CheckBuyBulletHints(ID);
		}
		else if (!isGun && this.gameObject.active)
		{
			this.gameObject.SetActiveRecursively(false);
		}
	}
	
	public void ShowBulletsAdd(int ID)
	{
		// Does nothing while the panel is inactive, so the panel must be activated before the
		// offer can appear.
		if (!this.gameObject.active) return;
		
		objectBuyBullets.SetActiveRecursively(true);
		bulletID = ID;
		BulletOriData bulletData = BulletLoader.GetBulletOriData(ID);
		if (bulletData.price_gold > 0)
		{
			spriteMoneyType.spriteName = MyString.CommonGoldName;
			labelBuyCost.text = bulletData.price_gold.ToString();
		}
		else
		{
			spriteMoneyType.spriteName = MyString.CommonGemName;
			labelBuyCost.text = bulletData.price_gem.ToString();
		}
		
		// The tutorial text appears with the offer until either ammo button is clicked, which sets
		// HasShownBuyBulletTutorial.
		if(GameDataSave.HasPlayedTutorial && !GameDataSave.HasShownBuyBulletTutorial)
		{
			buyBulletWords.SetActiveRecursively(true);
		}
		else
		{
			buyBulletWords.SetActiveRecursively(false);
		}
	}
	
	public void HideBulletsAdd()
	{
		objectBuyBullets.SetActiveRecursively(false);
	}
}
