/*
 * Drives the bet-selection panel that is shown before a shooting round. Show pauses time, resets
 * the bet to initBet, refreshes the labels, enables the buttons and animates the panel in. The add
 * and subtract buttons change the bet by addNum, clamped to the range from minBet to maxBet.
 * Accept checks the balance for priceType and deducts the bet before asking GameCtrl to start the
 * game. Back hides the panel through UI_Manage and restores the window that opened it.
 */
using UnityEngine;

//////////////////////
///  射击练习界面
/////////////////////
public class UI_ShootPracticeEnter : MonoBehaviour 
{
	public UI_AnimationCtrl uiAnimationCtrl;
	private UI_ShootPractice uiShootPractice;
	
	public UIButton buttonBack;
	public UIButton buttonAccept;
	public UIButton buttonSub;
	public UIButton buttonAdd;

	public UILabel lBetNum;
	public UISprite sBetType;
	private bool buttonEnable = true;
	
	[HideInInspector]
	private PriceType priceType = PriceType.Gold;
	[HideInInspector]
	private int initBet = 50;
	[HideInInspector]
	private int minBet = 50;
	[HideInInspector]
	private int maxBet = 500;
	[HideInInspector]
	private int addNum = 50;
	
	/// <summary>
	/// This is the current bet shown in lBetNum and read back by GetBetNumber. It always stays
	/// between minBet and maxBet because every change passes through Mathf.Clamp.
	/// </summary>
	private int curBet = 50;
	 

	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonAccept.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonSub.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonAdd.gameObject).onClick = ButtonOnClicked;
	}
	
	void Update()
	{
		if(!buttonEnable)
		{
			return;
		}
	}
	
	public void Show(UI_ShootPractice _uiSP)
	{
		GameCtrl.SetTimeScale(0);
		
		uiShootPractice = _uiSP;
		gameObject.SetActiveRecursively(true);
		
		curBet = initBet;
		UpdateBet();
		
		EnableButtons();
		// AnimationOutFinished is handed to the animation controller. It deactivates the whole
		// panel.
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
	}
	public void Hide(object param)
	{
		uiAnimationCtrl.Hide(false);
	}
	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonEnable = true;
		buttonBack.isEnabled = true;
		buttonAccept.isEnabled = true;
		buttonSub.isEnabled = true;
		buttonAdd.isEnabled = true;
	}
	public void DisableButtons()
	{
		buttonEnable = false;		
		buttonBack.isEnabled = false;
		buttonAccept.isEnabled = false;
		buttonSub.isEnabled = false;
		buttonAdd.isEnabled = false;
	}
	
	/////////////////////
	
	public void KeyEscapeClicked()
	{
		// Escape acts like Back only while the back button's object is active.
		if(buttonBack.gameObject.active == true)
		{
			ButtonOnClicked(buttonBack.gameObject);
		}
	}
	
	/////回调
	private void ButtonOnClicked(GameObject button)
	{		
		if(button == buttonBack.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
			
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_ShootPractice_Hide, null);
			
			UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Coin_Gem);
			
			// whichCallMe comes from the parent panel's uiPara. When the panel was opened from
			// PlayingUI, that window's common UI is shown again and its buttons are re-enabled.
			UIWindows whichCallMe = uiShootPractice.uiPara.whichCallMe;
			if(whichCallMe == UIWindows.PlayingUI)
			{
				UI_Manage.GetInstance().uiPlayingUICreator.ShowUICommon();
				UI_Manage.GetInstance().uiPlayingUICreator.EnableButtons();
			}
			
			GameCtrl.GetInstance().SpGameOverLeave();
		}
		else if(button == buttonAccept.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);

			AcceptShootGame();
		}
		else if(button == buttonAdd.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			
			// Stepping is clamped at both ends. With the default values, 500 + 50 stays at 500 and
			// 50 - 50 stays at 50.
			curBet = Mathf.Clamp(curBet + addNum, minBet, maxBet);
			
			UpdateBet();
		}
		else if(button == buttonSub.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			
			curBet = Mathf.Clamp(curBet - addNum, minBet, maxBet);
			
			UpdateBet();
		}		
	}
	
	//////////////////////
	
	public void UpdateBet()
	{
		// Only Gem and Gold set the icon. Any other price type leaves the sprite as it was.
		switch(priceType)
		{
		case PriceType.Gem:
			sBetType.spriteName = MyString.CommonGemName;
			break;
		case PriceType.Gold:
			sBetType.spriteName = MyString.CommonGoldName;
			break;
		}
		
		lBetNum.text = curBet.ToString();
	}
	
	//////////////////
	
	private void AcceptShootGame()
	{
		int curMoney = 0;
		// When the balance is below the bet, the matching add-currency button action runs and the
		// method returns without charging anything. Otherwise the bet is deducted before the
		// buttons are disabled, the money display is refreshed and the game is started.
		switch(priceType)
		{
		case PriceType.Gem:
			curMoney = GameDataSave.Gem;
			if(curMoney < curBet)
			{
				uiShootPractice.CommonButtonClicked(UICommonButtons.GemAdd);
				return;
			}
			GameDataSave.AddGem(-curBet);
			break;
		case PriceType.Gold:
			curMoney = GameDataSave.Gold;
			if(curMoney < curBet)
			{
				uiShootPractice.CommonButtonClicked(UICommonButtons.GoldAdd);
				return;
			}
			GameDataSave.AddGold(-curBet);
			break;
		}
				
		uiShootPractice.DisableButtons();
		
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
		
		GameCtrl.GetInstance().AcceptShootGame();
		
		AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.shoot_game_play, 1);
	}

	public int GetBetNumber()
	{
		return curBet;
	}

	public PriceType GetBetType()
	{
		return priceType;
	}	
}
