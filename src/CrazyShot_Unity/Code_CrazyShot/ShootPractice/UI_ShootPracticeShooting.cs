/*
 * Drives the HUD during a shooting round. The shoot button only raises
 * InputPool.buttonShootClicked, for other code to consume. Back pauses time, disables the HUD and
 * opens the give-up dialog. m_tTimeRegulator holds the round countdown, while m_tUpdateTime ticks
 * every 0.2 seconds to refresh the countdown label. Once the displayed seconds reach 0, GameCtrl
 * is told that the round time is over.
 */
using UnityEngine;

//////////////////////
///  射击练习界面
/////////////////////
public class UI_ShootPracticeShooting : MonoBehaviour 
{
	private FlexibleTimeRegulator m_tTimeRegulator;
	private FlexibleTimeRegulator m_tUpdateTime;

	private UI_ShootPractice uiShootPractice;
	
	public UI_ShootPracticeGiveUp uiGiveUp;

	public UIButton buttonBack;
	public UIButton buttonShoot;

	public UILabel lRountNum;
	
	public UILabel lTimeLeft;
	
	public UILabel lTargetScore;
	public UILabel lCurScore;
	private bool buttonEnable = true;
	

	void Start () 
	{
		m_tTimeRegulator = new FlexibleTimeRegulator();
		
		m_tUpdateTime = new FlexibleTimeRegulator();
		m_tUpdateTime.ResetPeriodTime(0.2f);
		
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonShoot.gameObject).onClick = ButtonOnClicked;
	}
	
	void Update()
	{
		// The countdown label stops refreshing while the buttons are disabled, for example while
		// the give-up dialog is open.
		if(!buttonEnable)
		{
			return;
		}
		
		if(m_tUpdateTime.IsTimeEnd())
		{
			m_tUpdateTime.ReEnableRegulator();
			UpdateTime();
		}
	}
	
	public void Show(UI_ShootPractice _uiSP)
	{
		GameCtrl.SetTimeScale(1);
		
		uiShootPractice = _uiSP;
		gameObject.SetActiveRecursively(true);
		
		UpdateScore();
		
		EnableButtons();
		
		uiGiveUp.Hide(true);
	}
	
	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonEnable = true;
		buttonBack.isEnabled = true;
		buttonShoot.isEnabled = true;
		
		uiGiveUp.EnableButtons();
	}
	public void DisableButtons()
	{
		buttonEnable = false;		
		buttonBack.isEnabled = false;
		buttonShoot.isEnabled = false;
		
		uiGiveUp.DisableButtons();
	}
	
	/////////////////////
	
	public void KeyEscapeClicked()
	{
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
			
			GameCtrl.SetTimeScale(0);
			
			DisableButtons();
			uiGiveUp.Show(this);
		}
		else if(button == buttonShoot.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);

			// Only a flag is set here. The shot itself is handled wherever InputPool is read.
			InputPool.buttonShootClicked = true;
		}
	}
	
	//////////////
	public void UIGiveUpButton(SelectedButton button)
	{
		switch(button)
		{
		case SelectedButton.Yes:
			GameCtrl.SetTimeScale(1);
			// Yes restores time before GameCtrl handles the give-up. No restores time, hides the
			// dialog and re-enables the HUD.
			GameCtrl.GetInstance().SpShootingGiveUp();
			break;
		case SelectedButton.No:
			GameCtrl.SetTimeScale(1);
			uiGiveUp.Hide(false);
			
			EnableButtons();
			break;
		}
	}
	
	///////////
	
	public void SetRoundTimeLeft(float time)
	{
		m_tTimeRegulator.ResetPeriodTime(time);
		UpdateTime();
		
		// Resetting the countdown shows the new time at once. Periodic refreshing then stays off
		// until SetRoundEnable(true) re-enables it.
		m_tUpdateTime.DisableRegulator();
	}
	
	public void SetRoundEnable(bool enable)
	{
		if(enable)
		{
			m_tUpdateTime.ReEnableRegulator();
		}
		else
		{
			m_tUpdateTime.DisableRegulator();
		}
	}
	
	public void UpdateScore()
	{
		lRountNum.text = ShootPracticeCtrl.currentRound.ToString();
		lTargetScore.text = ShootPracticeCtrl.TargetScore.ToString();
		lCurScore.text = ShootPracticeCtrl.CurScore.ToString();
	}
	
	private void UpdateTime()
	{
		float timeLeft = m_tTimeRegulator.GetLeftTime();
		// The label shows whole seconds rounded up, except for fractions of 0.1 or less. For
		// example, 3.2 becomes 4 and 3.05 becomes 3. A time of 0.05 becomes 0 and ends the round
		// early, and negative times are clamped to 0.001, which also gives 0.
		timeLeft = timeLeft < 0? 0.001f:timeLeft;
		int n = (int)timeLeft;
		float f = timeLeft - n;
		if(f > 0.1f)
		{
			++ n;
		}
	
		lTimeLeft.text = n.ToString();
		
		if(n <= 0)
		{
			 GameCtrl.GetInstance().SetRoundTimeOver(true);
		}
	}
}
