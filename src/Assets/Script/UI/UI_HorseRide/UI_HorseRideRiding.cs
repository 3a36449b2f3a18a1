/*
 * Drives the in-ride HUD. Show resets the timer display, shows the minimap, camera-rotate and
 * joystick controls, and routes joystick callbacks into InputPool. StartRideTime and
 * ArriveDestination start and stop the timer that GetCostTime and the periodic UpdateTime read.
 * The Back button pauses the game and opens UI_HorseRideGiveUp, which answers through
 * UIGiveUpButton. The sprint button writes the same InputPool fields as a joystick pushed straight
 * up.
 */
using UnityEngine;

public class UI_HorseRideRiding : MonoBehaviour
{
	public UIButton	buttonBack;
	
	private UI_HorseRide uiHorseRide;
	public UI_HorseRideGiveUp uiGiveUp;
	
	public UIButton buttonHorseSprint;
	public UILabel lUsedTime;
	
	public UILabel lRewardTimeHint;
	public UILabel lRewardTime;

	public UISprite horseSprint;

	/// <summary>
	/// True between StartRideTime and ArriveDestination; it decides whether UpdateTime and
	/// GetCostTime use the live clock.
	/// </summary>
	private bool		RideStart;
	private float		StartTime;
	/// <summary>
	/// Holds the elapsed time frozen by ArriveDestination; GetCostTime returns it once the ride has
	/// stopped.
	/// </summary>
	private float		costTime;
	
	private RideGameOriData rideOriData;
	
	//更新时间控制
	FlexibleTimeRegulator m_tUpdateTime = new FlexibleTimeRegulator();

	private bool buttonEnable = true;
	
	
	void Start () 
	{
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonHorseSprint.gameObject).onPress = ButtonOnPressing;
		
		m_tUpdateTime.ResetPeriodTime(0.2f);
	}

	void Update () 
	{
		if (RideStart)
		{
			// Labels are refreshed once per 0.2 s regulator period rather than every frame.
			if(m_tUpdateTime.IsTimeEnd())
			{
				m_tUpdateTime.ReEnableRegulator();
				UpdateTime();
			}
		}
		
		if (!buttonEnable)
		{
			return;
		}
		//开始触屏?
		if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || (Input.GetMouseButtonDown(0)))
		{
			InputPool.HasTouchedScreen = true;
		}
	}

	public void Show(UI_HorseRide _uiSP)
	{
		GameCtrl.SetTimeScale(1.0f);
		
		RideStart = false;
		uiHorseRide = _uiSP;
		gameObject.SetActiveRecursively(true);
		// Forcing the give-up dialog closed without animation means a ride shown again starts with
		// the dialog closed.
		uiGiveUp.Hide(true);

		MiniMapCtrl.Instance.Show(MiniMapState.MiniMapWithoutHints);
		UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.SetMiniMapLisener(null);
		UpdateTime();
		UI_Manage.GetInstance().uiCommon.Show(UICommonType.UICamerRotate, null);
		UI_Manage.GetInstance().uiCommon.Show(UICommonType.MyJoystick, null);
		UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickStart(On_JoystickMoveStart);
		UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickHolding(On_JoystickHolding);
		UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickEnd(On_JoystickMoveEnd);
		EnableButtons();
		
		GameCtrl.GetInstance().m_pCtrlPlayer.RecoverHorseSprint();
		SetCurrentHorseSprint(1);
		
		InputPool.ClearHorseButtons();
		InputPool.ClearRockButton();
	}
	public void Hide()
	{
		MiniMapCtrl.Instance.Hide();
		UI_Manage.GetInstance().uiCommon.Hide(UICommonType.UICamerRotate);
		UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Coin_Gem);
		gameObject.SetActiveRecursively(false);
		GameCtrl.GetInstance().m_pCtrlPlayer.RecoverHorseSprint();
		
		InputPool.ClearHorseButtons();
		InputPool.ClearRockButton();
	}
	public void EnableButtons()
	{
		buttonEnable = true;
		buttonBack.isEnabled = true;
		uiGiveUp.EnableButtons();
		
		UI_Manage.GetInstance().uiCommon.EnableButtons();
	}
	public void DisableButtons()
	{
		buttonEnable = false;
		buttonBack.isEnabled = false;
		uiGiveUp.DisableButtons();
	}
	
	public void KeyEscapeClicked ()			
	{
		if (buttonBack.gameObject.active)
		{
			ButtonOnClicked(buttonBack.gameObject);
		}
	}
	
	private void ButtonOnClicked(GameObject button)
	{
		if (button == buttonBack.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1.0f);
			
			// The game is paused and this panel's buttons are disabled while the give-up dialog is
			// open; choosing No in UIGiveUpButton undoes both.
			GameCtrl.SetTimeScale(0.0f);
			
			DisableButtons();
			uiGiveUp.Show(this);
		}
	}
	
	public void ButtonOnPressing(GameObject button, bool press)
	{
		if (button == buttonHorseSprint.gameObject)
		{
			InputPool.buttonHorseSprint = press;	
			if (press)
			{
				// The sprint button stands in for the joystick held straight up, unless a joystick
				// drag has already begun, in which case the drag keeps control.
				if (!InputPool.IsTouchRockBegin)
				{
					On_JoystickHolding(new Vector2(0, 1), new Vector2(0, 1));
				}
			}
			else
			{
				if (!InputPool.IsTouchRockBegin)
				{
					On_JoystickMoveEnd(new Vector2(0, 1), new Vector2(0, 1));
				}
			}
		}
	}
	
	public void UIGiveUpButton(SelectedButton button)
	{
		switch(button)
		{
			case SelectedButton.Yes:
			{
				GameCtrl.SetTimeScale(1.0f);
				GameCtrl.GetInstance().HrGameGiveUp ();
			}
			break;
			case SelectedButton.No:
			{
				GameCtrl.SetTimeScale(1.0f);
				uiGiveUp.Hide (false);
				EnableButtons ();
			}
			break;
		}	
	}
	
	public void SetCurrentHorseSprint(float length)
	{
		horseSprint.fillAmount = length;
	}
	
	public void On_JoystickMoveStart(Vector2 preJoystickPos, Vector2 joystickPos)
	{
		InputPool.IsTouchRockBegin = true;
		InputPool.IsTouchingRock = true;
		InputPool.RockPreTouchingPos = joystickPos;
		InputPool.RockTouchingPos = joystickPos;
	}
	
	public void On_JoystickHolding(Vector2 preJoystickPos, Vector2 joystickPos)
	{
		InputPool.IsTouchingRock = true;
		InputPool.RockPreTouchingPos = preJoystickPos;
		InputPool.RockTouchingPos = joystickPos;
	}
	
	public void On_JoystickMoveEnd(Vector2 preJoystickPos, Vector2 joystickPos)
	{
		// Releasing the joystick while sprint is held leaves IsTouchingRock set and snaps both
		// positions to straight up (0, 1), so input continues as if only the sprint button were
		// held.
		if (InputPool.buttonHorseSprint)				
		{
			InputPool.IsTouchRockBegin = false;
			InputPool.RockPreTouchingPos = new Vector2(0, 1);
			InputPool.RockTouchingPos = new Vector2(0, 1);
		}
		else
		{
			InputPool.IsTouchRockBegin = false;
			InputPool.IsTouchingRock = false;
			InputPool.isTouchRockEnd = true;
			InputPool.RockPreTouchingPos = preJoystickPos;
			InputPool.RockTouchingPos = joystickPos;
		}
	}
	
	public void StartRideTime()
	{
		//更新时间控制
		m_tUpdateTime.ResetPeriodTime(0.2f);
		
		RideStart 	= true;
		costTime    = 0.0f;
		StartTime	= GameCtrlData.LogicTime;
		rideOriData = HorseRideCtrl.GetHorseGameOriData();
	}
	
	public void ArriveDestination()
	{
		RideStart	= false;
		costTime = GameCtrlData.LogicTime - StartTime;
	}
	
	void UpdateTime()
	{
		if (!RideStart)
		{
			lUsedTime.text = "00:00:00";
			lRewardTime.text = "00:00:00";
			lRewardTimeHint.text = "金牌:";
			return;
		}
		// Elapsed time is truncated to whole seconds, so 35.7 becomes 35. The hint shows the best
		// medal still reachable: with gold 30, silver 45 and bronze 60, a time of 35 shows the
		// silver threshold, "00:00:45".
		int time = (int)(GameCtrlData.LogicTime - StartTime);
		if (rideOriData != null)
		{
			if (time < rideOriData.gold_time)
			{
				lRewardTimeHint.text = "金牌:";
				// The 0.01 added before truncating keeps a threshold stored as 29.999 from
				// displaying as 29.
				lRewardTime.text = SecondToHour((int)(rideOriData.gold_time + 0.01f));
			}
			else if (time < rideOriData.silver_time)
			{
				lRewardTimeHint.text = "银牌:";
				lRewardTime.text = SecondToHour((int)(rideOriData.silver_time + 0.01f));
			}
			else if (time < rideOriData.bronze_time)
			{
				lRewardTimeHint.text = "铜牌:";
				lRewardTime.text = SecondToHour((int)(rideOriData.bronze_time + 0.01f));
			}
			else
			{
				// Past the bronze threshold no medal is reachable, so both reward labels are
				// hidden.
				if (lRewardTime.gameObject.active)
				{
					lRewardTimeHint.gameObject.SetActiveRecursively(false);
					lRewardTime.gameObject.SetActiveRecursively(false);
				}
			}
		}
		lUsedTime.text = SecondToHour(time);
	}
	
	public float GetCostTime()
	{
		// While riding, this returns the live elapsed time. After ArriveDestination it returns the
		// frozen costTime, which StartRideTime resets to 0.
		if (RideStart)
		{
			return GameCtrlData.LogicTime - StartTime;
		}
		return costTime;
	}
	
	static public string SecondToHour(int time)
	{	
		string str= string.Empty;
		int hour=0;
		int minute=0;
		int second=0;
		
		second=time;
		// Splits seconds into h:m:s with two-digit padding; for example, 3725 gives 1 h 2 min 5 s,
		// printed as "01:02:05". Hours are not capped, so 100 hours or more prints three digits.
		if(second>=60)
		{
			minute=second/60;
			second%=60;
		}
		if(minute>=60)
		{
			hour=minute/60;
			minute%=60;
		}
		if(hour<10)
		{
			str=str+"0"+hour.ToString()+":";
		}
		else
		{
			str=str+hour.ToString()+":";
		}
		if(minute<10)
		{
			str=str+"0"+minute.ToString()+":";
		}
		else
		{
			str=str+minute.ToString()+":";
		}
		if(second<10)
		{
			str=str+"0"+second.ToString();
		}
		else
		{
			str += second.ToString();
		}
		return str;
	}
}
