/*
 * Runs the in-play healing prompt, which shows one of four button layouts (use small, use big, buy
 * small, buy big) or nothing, depending on how much health is missing and how many healing items
 * are stored. CheckBloodHints picks the layout, SetCurrentState applies it and records it in
 * bloodAddState, and BuyBlood reads that recorded state to know which item to buy. Using an item
 * heals, decrements the stored count and re-runs CheckBloodHints so the prompt follows the new
 * health. Show must be called to attach the parent UI and set the first layout, and the static
 * instance lets other code call AddBlood and AddBloodBig.
 */
using UnityEngine;

public class UI_PlayingUI_BloodAdd : MonoBehaviour 
{
	private UI_PlayingUI uiPlaying;
	
	public UIButton buttonMinBlood;
	public UIButton buttonMaxBlood;
	public UIButton buttonBuyBlood;
	public GameObject objectBuyBullets;
	public UILabel labelBuyCost;
	public UISprite spriteMoneyType;
	public UISprite spriteBlood;
	
	/// <summary>
	/// Last layout chosen by SetCurrentState; BuyBlood acts only when it is ShowBuySmall or
	/// ShowBuyBig.
	/// </summary>
	BloodAddState bloodAddState;
	bool buttonEnable = true;
	
	public static UI_PlayingUI_BloodAdd instance;
	
	void Start()
	{
		// All three buttons share one handler, which tells them apart by comparing the clicked
		// object.
		UIEventListener.Get(buttonBuyBlood.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonMinBlood.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonMaxBlood.gameObject).onClick = ButtonOnClicked;
	}
	
	void Update()
	{
		if (!buttonEnable)
		{
			return;
		}
	}
	
	public void EnableButtons()
	{
		buttonEnable = true;
		buttonBuyBlood.isEnabled = true;
		buttonMinBlood.isEnabled = true;
		buttonMaxBlood.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonEnable = false;
		buttonBuyBlood.isEnabled = false;
		buttonMinBlood.isEnabled = false;
		buttonMaxBlood.isEnabled = false;
	}
	
	public void Show(UI_PlayingUI uiParent)
	{
		uiPlaying = uiParent;
		CheckBloodHints();
	}
	
	void ButtonOnClicked(GameObject button)
	{
		if (button == buttonBuyBlood.gameObject)
		{
			BuyBlood();
		}
		else if (button == buttonMinBlood.gameObject)
		{
			AddBlood(false);
		}
		else if (button == buttonMaxBlood.gameObject)
		{
			AddBlood(true);
		}
	}
	
	void AddBlood(bool isBigBlood)
	{
		// Only heals when the matching stored count is above zero; otherwise the else branch just
		// refreshes the layout and leaves health and the HUD untouched.
		if ((isBigBlood && GameDataSave.MaxBloodCurNum > 0)||(!isBigBlood && GameDataSave.MinBloodCurNum > 0))
		{
			BloodOriData bloodData = BloodLoader.GetBloodOriData(isBigBlood);
			MyPlayerRealtimeData playerData = MyPlayerLoader.GetMyPlayerRealtimeData();
			// Heal is capped at max health, e.g. max 100, current 70 and recover 50 gives min(100,
			// 120) = 100.
			playerData.current_blood = Mathf.Min(playerData.max_blood, bloodData.recover_blood + playerData.current_blood);
			if (isBigBlood)
			{
				AudioController.GetInstance().PlaySound(AudioName.ui_use_blood2, 1.0f);
				GameDataSave.MaxBloodCurNum --;
			}
			else
			{
				AudioController.GetInstance().PlaySound(AudioName.ui_use_blood1, 1.0f);
				GameDataSave.MinBloodCurNum --;
			}
			
			// Flags blood use for the current mission only when a mission controller exists.
			if(MissionCtrl.GetInstance() != null)
			{
				MissionCtrl.GetInstance().m_dMissionSpecialData.SetUsedBlood(true);
			}
			
		}
		else
		{
			CheckBloodHints();
			return;
		}
		
		// The HUD blood display and the layout are refreshed after every successful use, since the
		// item count and the missing health both changed.
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateBlood();
		CheckBloodHints();
	}

	void BuyBlood()
	{
		Debug.Log("+++ UI_PlayingUI_BloodAdd.BuyBlood()");
		// The item to buy comes from the layout currently shown, not from the clicked button; the
		// Null, ShowSmall and ShowBig states return here without doing anything.
		BloodAddState state = bloodAddState;
		bool isBigBlood; 
		switch (state)
		{
			case BloodAddState.ShowBuySmall:
				BloodOriData bloodData0 = BloodLoader.GetBloodOriData(false);
				isBigBlood = false;
				break;
			case BloodAddState.ShowBuyBig:
				BloodOriData bloodData1 = BloodLoader.GetBloodOriData(true);
				isBigBlood = true;
				break;
			default:
				return;
		}
		
		if (isBigBlood)
		{
			// Purchase is refused with a hint when the stored count has reached its cap, before
			// any currency is checked.
			if (GameDataSave.MaxBloodCurNum >= GameDataSave.MaxBloodMaxNum)
			{
				UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull, 1.5f);
				return;
			}
		}
		else
		{
			if (GameDataSave.MinBloodCurNum >= GameDataSave.MinBloodMaxNum)
			{
				UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull, 1.5f);
				return;
			}
		}
		
		// When AssetsManager.isWhite is set the item is paid for with currency; otherwise the else
		// branch shows a video ad and registers a callback for when it completes.
		if (AssetsManager.isWhite)
		{
			BloodOriData bloodData = BloodLoader.GetBloodOriData(isBigBlood);
			int costGold = bloodData.price_gold;
			// A gold price above zero means the item costs gold; otherwise the gem price is used,
			// matching the currency SetCurrentState displays.
			if (costGold > 0)
			{
				if (GameDataSave.Gold < costGold)
				{
					// Not enough currency opens the store for that currency and returns before
					// anything is deducted.
					UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gold, UIWindows.Shop));
					return; // lack of gold
				}
				
				GameDataSave.AddGold(-costGold);
			}
			else
			{					
				int costGem = bloodData.price_gem;
				if (costGem > GameDataSave.Gem)
				{						
					UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gem, UIWindows.Shop));
					return; // lack of gem
				}
				
				GameDataSave.AddGem(-costGem);
			}

			UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
			
			// The purchase is reported to the callback with the item's ID, the small and big items
			// each through their own method.
			if (!isBigBlood)
			{
				AdVedioCallBack.Instance.VideoCallBackBlood(bloodData.ID);
			}
			else
			{
				AdVedioCallBack.Instance.VideoCallBackBigBlood(bloodData.ID);
			}
			
			// AddBlood then applies the item only if its stored count is above zero; if not, it
			// just refreshes the layout.
			AddBlood(isBigBlood);
		}
		else
		{
			if (isBigBlood)
			{
				Adunion4Unity.Instance.ShowVideoAd("30");
				
				AdVedioCallBack.Instance.SetCallback(AdVedioCallBack.Instance.VideoCallBackBloodBigMain);
			}
			else
			{
				Adunion4Unity.Instance.ShowVideoAd("31");
				
				AdVedioCallBack.Instance.SetCallback(AdVedioCallBack.Instance.VideoCallBackBloodMain);
			}
		}
	}
	
	void SetCurrentState(BloodAddState state)
	{
		// Everything is deactivated first so that only the root and the one child matching the new
		// state end up visible; for Null no case matches and the whole prompt stays hidden.
		this.gameObject.SetActiveRecursively(false);
		bloodAddState = state;
		
		switch (bloodAddState)
		{
			case BloodAddState.ShowSmall:
			{
				this.gameObject.active = true;
				buttonMinBlood.gameObject.SetActiveRecursively(true);
				break;
			}
			
			case BloodAddState.ShowBig:
			{
				this.gameObject.active = true;
				buttonMaxBlood.gameObject.SetActiveRecursively(true);
				break;
			}
			
			case BloodAddState.ShowBuySmall:
			{
				this.gameObject.active = true;
				objectBuyBullets.SetActiveRecursively(true);
				
				BloodOriData bloodData = BloodLoader.GetBloodOriData(false);
				spriteBlood.spriteName = MyString.PlayingBuyBlood[0];
				// A gold price of zero or less always shows the gem price; a gold price is shown
				// as gold only when AssetsManager.isWhite is set, and otherwise the currency
				// sprite is cleared and fixed text replaces the price.
				if (bloodData.price_gold <= 0)
				{
					spriteMoneyType.spriteName = MyString.CommonGemName;
					labelBuyCost.text = bloodData.price_gem.ToString();
				}
				else
				{
					if (AssetsManager.isWhite)
					{
						spriteMoneyType.spriteName = MyString.CommonGoldName;
						labelBuyCost.text = bloodData.price_gold.ToString();
					}
					else
					{
						spriteMoneyType.spriteName = string.Empty;
						labelBuyCost.text = "免费!!!";
					}
				}
				break;
			}
			
			case BloodAddState.ShowBuyBig:
			{
				this.gameObject.active = true;
				objectBuyBullets.SetActiveRecursively(true);
				
				BloodOriData bloodData = BloodLoader.GetBloodOriData(true);
				spriteBlood.spriteName = MyString.PlayingBuyBlood[1];
				if (bloodData.price_gold <= 0)
				{
					spriteMoneyType.spriteName = MyString.CommonGemName;
					labelBuyCost.text = bloodData.price_gem.ToString();
				}
				else
				{
					if (AssetsManager.isWhite)
					{
						spriteMoneyType.spriteName = MyString.CommonGoldName;
						labelBuyCost.text = bloodData.price_gold.ToString();
					}
					else
					{
						spriteMoneyType.spriteName = string.Empty;
						labelBuyCost.text = "免费!!";
					}
				}
				break;
			}
		}
	}
	
	public void CheckBloodHints()
	{
		MyPlayerRealtimeData playerData = MyPlayerLoader.GetMyPlayerRealtimeData();
		// Thresholds use absolute missing health, e.g. max 100 and current 55 gives lost 45, which
		// falls in the 40 to 59 band.
		float lost = playerData.max_blood - playerData.current_blood;
		// Under 40 missing shows nothing; from 40 to 59 the small item is preferred, then the big
		// one, then an offer to buy a small one.
		if (lost < 40)
		{
			SetCurrentState(BloodAddState.Null);
		}
		else if (lost < 60)
		{
			if (GameDataSave.MinBloodCurNum > 0)
			{
				SetCurrentState(BloodAddState.ShowSmall);
			}
			else if (GameDataSave.MaxBloodCurNum > 0)
			{
				SetCurrentState(BloodAddState.ShowBig);
			}
			else
			{
				SetCurrentState(BloodAddState.ShowBuySmall);
			}
		}
		else
		{
			// From 60 missing upward the prompt is hidden if the player has no health left,
			// otherwise the big item is preferred, then the small one, then an offer to buy a big
			// one.
			if (playerData.current_blood <= 0)
			{
				SetCurrentState(BloodAddState.Null);
			}
			else
			{
				if (GameDataSave.MaxBloodCurNum > 0)
				{
					SetCurrentState(BloodAddState.ShowBig);
				}
				else if (GameDataSave.MinBloodCurNum > 0)
				{
					SetCurrentState(BloodAddState.ShowSmall);
				}
				else
				{
					SetCurrentState(BloodAddState.ShowBuyBig);
				}
			}
		}
	}

	public void Awake()
	{
		// Static handle set on Awake; each new instance overwrites it.
		instance = this;
	}
	
	/// <summary>
	/// Public entry points for other code, using the same stock check and refresh as the buttons.
	/// </summary>
	public void AddBlood()
	{
		AddBlood(false);
	}

	public void AddBloodBig()
	{
		AddBlood(true);
	}
}
