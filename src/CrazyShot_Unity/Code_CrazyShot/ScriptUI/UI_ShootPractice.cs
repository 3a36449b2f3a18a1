/*
 * Hosts the shooting-practice screen and its three sub-windows. Show pauses game time, takes a
 * UISpPara and opens the requested sub-window; Hide restores time scale 1 and closes the screen.
 * While the screen is up, escape presses and button enable or disable calls go to the sub-windows.
 * The hint methods build their text from ShootPracticeCtrl's static round, combo and score values,
 * so those values must be updated before a hint is shown.
 */
using UnityEngine;

//////////////////////
///  射击练习界面
/////////////////////
public class UI_ShootPractice : MonoInstance<UI_ShootPractice>, UIBase
{
	public UI_ShootPracticeEnter uiSpReady;
	public UI_ShootPracticeShooting uiSpShooting;
	public UI_ShootPracticeGameOver uiSpGameOver;
	public UI_WordsHintAlpha uiRounding;
	public UI_WordsHintAlpha uiHeadshot;
	public UI_WordsHintAlpha uiCombos;
	public UI_WordsHintAlpha uiScoreAdd;

	[HideInInspector]
	public UISpPara uiPara = new UISpPara();

	private bool hasSetScale = false;

	public void Show(object param)
	{
		// The scale is forced to one only on the first Show.
		if(!hasSetScale)
		{
			transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		GameCtrl.SetTimeScale(0);

		// The parameter must be a UISpPara; any other type throws an InvalidCastException here.
		uiPara = (UISpPara)param;
		SetCurrentWindow(uiPara.showWhich, uiPara.whichCallMe);
		// The listener is pushed here and popped in Hide, so each Show needs a matching Hide.
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
	}

	public void SetCurrentWindow(ShootPracticeWindows window, UIWindows whichCallMe)
	{
		uiPara.showWhich = window;
		uiPara.whichCallMe = whichCallMe;
		// Turning the whole hierarchy off and then only the root back on leaves every sub-window
		// hidden until the selected one's Show activates it.
		gameObject.SetActiveRecursively(false);
		gameObject.active = true;
		switch(window)
		{
		case ShootPracticeWindows.Ready2Enter:
			// Only the ready screen shows the coin and gem bar, whose add buttons open the store
			// through CommonButtonClicked.
			UI_Manage.GetInstance().uiCommon.Show(UICommonType.Coin_Gem, CommonButtonClicked);
			uiSpReady.Show(this);
			break;
		case ShootPracticeWindows.Shooting:
			uiSpShooting.Show(this);
			break;
		case ShootPracticeWindows.GameOver:
			uiSpGameOver.Show(this, whichCallMe);
			break;
		}
	}

	public void Hide(object param)
	{
		GameCtrl.SetTimeScale(1);
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		// While the ready screen is up, its own Hide does the closing; otherwise the whole
		// hierarchy is switched off.
		if(uiPara.showWhich == ShootPracticeWindows.Ready2Enter && uiSpReady.gameObject.active)
		{
			uiSpReady.Hide(null);
		}
		else
		{
			gameObject.SetActiveRecursively(false);
		}
		if(uiSpGameOver.gameObject.active)
		{
			uiSpGameOver.Hide(true);
		}
		if(uiSpShooting.gameObject.active)
		{
			uiSpShooting.Hide();
		}
	}

	public void EnableButtons()
	{
		uiSpReady.EnableButtons();
		uiSpShooting.EnableButtons();
		uiSpGameOver.EnableButtons();
	}

	public void DisableButtons()
	{
		uiSpReady.DisableButtons();
		uiSpShooting.DisableButtons();
		uiSpGameOver.DisableButtons();
	}

	public void KeyEscapeClicked()
	{
		if(!gameObject.active)
		{
			return;
		}
		switch(uiPara.showWhich)
		{
		case ShootPracticeWindows.Ready2Enter:
			uiSpReady.KeyEscapeClicked();
			break;
		case ShootPracticeWindows.Shooting:
			uiSpShooting.KeyEscapeClicked();
			break;
		case ShootPracticeWindows.GameOver:
			uiSpGameOver.KeyEscapeClicked();
			break;
		}
	}

	public void CommonButtonClicked(UICommonButtons button)
	{
		switch(button)
		{
		case UICommonButtons.GemAdd:
			// The store opens on gems and is given ShootPracticeUI as the window that called it.
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gem, UIWindows.ShootPracticeUI));
			break;
		case UICommonButtons.GoldAdd:
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gold, UIWindows.ShootPracticeUI));
			break;
		}
	}

	public PriceType GetBetType()
	{
		return uiSpReady.GetBetType();
	}

	public int GetBetNumber()
	{
		return uiSpReady.GetBetNumber();
	}

	public void ShowShootingRound()
	{
		uiRounding.PlayAppearAni("第" + ShootPracticeCtrl.currentRound + "回合", 1);
	}

	public void ShowHeadshot()
	{
		uiHeadshot.PlayAppearAni(1);
	}

	public void ShowCombos()
	{
		uiCombos.PlayAppearAni("连击 x" + ShootPracticeCtrl.comboNum, 1);
	}

	public void ShowScoreAdd()
	{
		uiScoreAdd.PlayAppearAni("+" + ShootPracticeCtrl.lastScoreAdd, 1);
	}

	public void ResetRoundTimeLeft(float time)
	{
		uiSpShooting.SetRoundTimeLeft(time);
	}

	public void SetRoundEnable(bool enable)
	{
		uiSpShooting.SetRoundEnable(enable);
	}

	public void UpdateScore()
	{
		uiSpShooting.UpdateScore();
	}
}
