/*
 * Makes sure a single UI_ShootPractice exists under this object and forwards UI calls to it. The
 * instance lives in the static slot MonoInstance<UI_ShootPractice>.instance. Show calls Init
 * first, so the panel is found or created before anything is sent to it. Every other forwarding
 * method does nothing when the slot is empty, and GetBetNumber returns 0 in that case.
 */
using UnityEngine;

public class UI_ShootPractice_Creator : MonoBehaviour, UIBase
{
	public UICreator creator = new UICreator();
	
	private string prefabName = "UI_ShootPractice";
	
	/// <summary>
	/// The lock object is static, so every instance of this class serialises its Init calls on the
	/// same object.
	/// </summary>
	private static System.Object _lock = new System.Object();
	
	public void Init()
	{
		lock(_lock)
		{
			gameObject.active = true;
		
			// The search runs only while the slot is empty. A child whose name matches prefabName
			// exactly is reused and stored in the slot. Without such a child, the prefab is
			// created from "UIPrefab/UI_ShootPractice".
			if(MonoInstance<UI_ShootPractice>.instance == null)
			{
				int count = transform.childCount;
				bool find = false;
				
				for(int i = 0; i < count; i ++)
				{
					if(transform.GetChild(i).name.Equals(prefabName))
					{
						find = true;
						
						MonoInstance<UI_ShootPractice>.instance = transform.GetChild(i).GetComponent<UI_ShootPractice>();
						
						break;
					}
				}
				
				if(find == false)
				{
					creator.createUI(transform, "UIPrefab/"+ prefabName);
				}
			}
		}
	}
	
	public void Show(object param)
	{
		Init();
		
		MonoInstance<UI_ShootPractice>.instance.Show(param);
	}
	
	public void Hide(object param)
	{
		if(MonoInstance<UI_ShootPractice>.instance != null)
		{
			MonoInstance<UI_ShootPractice>.instance.Hide(param);
		}
		
		// Hide forwards to the panel first and only then destroys the created UI, and only when
		// creator.willDestroy is set.
		if(creator.willDestroy)
		{
			creator.destroyUI();
		}
		
		gameObject.active = true;
	}
	
	public void EnableButtons()
	{
		if(MonoInstance<UI_ShootPractice>.instance != null)
		{
			MonoInstance<UI_ShootPractice>.instance.EnableButtons();
		}
	}
	public void DisableButtons()
	{
		if(MonoInstance<UI_ShootPractice>.instance != null)
		{
			MonoInstance<UI_ShootPractice>.instance.DisableButtons();
		}
	}
	
	
	/////
	public int GetBetNumber()
	{
		if(MonoInstance<UI_ShootPractice>.instance != null)
		{
			return (MonoInstance<UI_ShootPractice>.instance).GetBetNumber();
		}
		// With no panel yet, the bet reads as 0.
		return 0;
	}
	
	//////
	public void ShowShootingRound()
	{
		if(MonoInstance<UI_ShootPractice>.instance != null)
		{
			MonoInstance<UI_ShootPractice>.instance.ShowShootingRound();
		}
	}
	
	public void ShowHeadshot()
	{
		if(MonoInstance<UI_ShootPractice>.instance != null)
		{
			MonoInstance<UI_ShootPractice>.instance.ShowHeadshot();
		}
	}
	
	public void ResetRoundTimeLeft(float time)
	{
		if(MonoInstance<UI_ShootPractice>.instance != null)
		{
			MonoInstance<UI_ShootPractice>.instance.ResetRoundTimeLeft(time);
		}
	}
	
	public void SetRoundEnable(bool enable)
	{
		if(MonoInstance<UI_ShootPractice>.instance != null)
		{
			MonoInstance<UI_ShootPractice>.instance.SetRoundEnable(enable);
		}
	}
	
	public void ShowCombos()
	{
		if(MonoInstance<UI_ShootPractice>.instance != null)
		{
			MonoInstance<UI_ShootPractice>.instance.ShowCombos();
		}
	}

	public void ShowScoreAdd()
	{
		if(MonoInstance<UI_ShootPractice>.instance != null)
		{
			MonoInstance<UI_ShootPractice>.instance.ShowScoreAdd();
		}
	}
	
	public void UpdateScore()
	{
		if(MonoInstance<UI_ShootPractice>.instance != null)
		{
			MonoInstance<UI_ShootPractice>.instance.UpdateScore();
		}
	}
	
	public void SetCurrentWindow(ShootPracticeWindows window, UIWindows whichCallMe)
	{
		if(MonoInstance<UI_ShootPractice>.instance != null)
		{
			MonoInstance<UI_ShootPractice>.instance.SetCurrentWindow(window, whichCallMe);
		}
	}
}
