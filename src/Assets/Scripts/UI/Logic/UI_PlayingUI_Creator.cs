/*
 * Fronts the in-game playing HUD, a UI_PlayingUI component held in the shared
 * MonoInstance<UI_PlayingUI>.instance slot. Init fills that slot by adopting a child named
 * UI_PlayingUI, or asks the UICreator to build one from the UIPrefab path, and Show runs Init
 * before forwarding. Nearly every other method forwards one call to the instance and does nothing
 * while the slot is null, so callers may use them before the HUD exists or after it is destroyed.
 * Hide can also tear the HUD down through the creator when its willDestroy flag is set.
 */
using UnityEngine;

public class UI_PlayingUI_Creator : MonoBehaviour, UIBase
{
	public UICreator creator = new UICreator();
	/// <summary>
	/// Used both as the child name Init searches for and as the last part of the resource path
	/// handed to the creator, giving UIPrefab/UI_PlayingUI.
	/// </summary>
	private string prefabName = "UI_PlayingUI";
	
	/// <summary>
	/// Static, so the lock in Init is shared by every instance of this class rather than by one
	/// object.
	/// </summary>
	static object _lock = new object();
    public void Init()
    {
		lock(_lock)
		{
			// The creator object is activated first, because children of an inactive object stay
			// inactive in the hierarchy.
			gameObject.active = true;
	        if (MonoInstance<UI_PlayingUI>.instance == null)
	        {
				
				// Scans direct children only; the first child whose name equals prefabName exactly
				// wins, and its UI_PlayingUI component becomes the shared instance.
				int childCount = this.transform.childCount;
				bool isFindChild = false;
				for (int i = 0; i < childCount; i++)
				{
					if (transform.GetChild(i).name.Equals(prefabName))
					{
						isFindChild = true;
						MonoInstance<UI_PlayingUI>.instance = transform.GetChild(i).GetComponent<UI_PlayingUI>();
						break;
					}
				}
				
				if (isFindChild == false)
				{
					// Reached only when no such child exists; this method does not assign the
					// instance slot after building, so that has to happen inside the creator's
					// build.
					creator.createUI(this.transform, "UIPrefab/" + prefabName);
				}
	        }
		}
    }
	
    public bool IsShowing()
    {
		// Returns false rather than throwing when no HUD exists; otherwise it mirrors the HUD
		// object's own active flag.
		if(MonoInstance<UI_PlayingUI>.instance != null)
		{
			return MonoInstance<UI_PlayingUI>.instance.gameObject.active;
		}
		else
		{
			return false;
		}
    }
	
	public void Show(object param)
	{
		Init();
		
		// Dereferences the instance without a null check, so it depends on Init having left the
		// slot filled.
		MonoInstance<UI_PlayingUI>.instance.Show(param);		
	}

	public void ShowUICommon()
	{
		if(MonoInstance<UI_PlayingUI>.instance != null)
		{
        	MonoInstance<UI_PlayingUI>.instance.ShowUICommon();
		}
	}
	
	public void ShowMiniMap()
	{
		if(MonoInstance<UI_PlayingUI>.instance != null)
		{
			MonoInstance<UI_PlayingUI>.instance.ShowMiniMap();
		}
	}
	
	public void Hide(object param)
	{
		if(MonoInstance<UI_PlayingUI>.instance != null)
		{
			MonoInstance<UI_PlayingUI>.instance.Hide(param);
		}
		
		// On a destroying hide, the HUD's out-animation completion is run directly before the
		// creator destroys the UI, without waiting for the animation.
		if (creator.willDestroy == true)
		{
			if(MonoInstance<UI_PlayingUI>.instance != null)
			{
				MonoInstance<UI_PlayingUI>.instance.AnimationOutFinished();
			}
			
			creator.destroyUI();
		}
		
		// The creator object itself stays active after every hide, even when the HUD beneath it
		// was destroyed.
		gameObject.active = true;
	}
	
	public void EnableButtons()
	{
		if(MonoInstance<UI_PlayingUI>.instance != null)
		{
			MonoInstance<UI_PlayingUI>.instance.EnableButtons();
		}
	}
	public void DisableButtons()
	{
		if(MonoInstance<UI_PlayingUI>.instance != null)
		{
			MonoInstance<UI_PlayingUI>.instance.DisableButtons();
		}
	}

	public void EnableAimCenterUI(bool active)
	{
		// Unlike most forwarders, this method and ShowHeadshoot also skip the call while the HUD
		// object is inactive.
		if(MonoInstance<UI_PlayingUI>.instance != null && MonoInstance<UI_PlayingUI>.instance.gameObject.active)
		{
			MonoInstance<UI_PlayingUI>.instance.EnableAimCenterUI(active);			
		}
	}
	public void ShowHeadshoot()
	{
		if(MonoInstance<UI_PlayingUI>.instance != null && MonoInstance<UI_PlayingUI>.instance.gameObject.active)
		{
			MonoInstance<UI_PlayingUI>.instance.ShowHeadshoot();			
		}
	}

	public void ShowAimFollowTagetUI()
	{
		if (MonoInstance<UI_PlayingUI>.instance == null)
			return;

		MonoInstance<UI_PlayingUI>.instance.uiAimedTarget.Show();
	}

	public void HideAimFollowTagetUI()
	{
		if (MonoInstance<UI_PlayingUI>.instance == null)
			return;
		
		MonoInstance<UI_PlayingUI>.instance.uiAimedTarget.Hide();
	}
	public void SetAimFollowTarget(Transform trans)
	{
		if (MonoInstance<UI_PlayingUI>.instance == null)
			return;
		
		MonoInstance<UI_PlayingUI>.instance.uiAimedTarget.SetTarget(trans);
	}
	
	public void SetMissionTimeRegulator(float time)
	{
		if(MonoInstance<UI_PlayingUI>.instance != null)
		{
			MonoInstance<UI_PlayingUI>.instance.SetMissionTimeRegulator(time);
		}
	}

	public void DisableMissitonTimeRegulator()
	{
		if(MonoInstance<UI_PlayingUI>.instance != null)
		{
			MonoInstance<UI_PlayingUI>.instance.DisableMissitonTimeRegulator();
		}
	}

	public void OpenButtonMissionScale()
	{
		if (MonoInstance<UI_PlayingUI>.instance != null)
		{
			MonoInstance<UI_PlayingUI>.instance.OpenButtonMissionScale();
		}
	}
	
	public void CheckButtonMissionScale()
	{
		if (MonoInstance<UI_PlayingUI>.instance != null)
		{
			MonoInstance<UI_PlayingUI>.instance.CheckButtonMissionScale();
		}
	}
	
	public void UpdateGunBullets(int current, int lastSum)
	{
		if (MonoInstance<UI_PlayingUI>.instance == null)
			return;
		
		MonoInstance<UI_PlayingUI>.instance.UpdateGunBullets(current, lastSum);
	}
	
	public void CheckBuyBulletHints(int gunID)
	{
		if (MonoInstance<UI_PlayingUI>.instance == null)
			return;
		
		MonoInstance<UI_PlayingUI>.instance.CheckBuyBulletHints(gunID);
	}
	
	public void CheckBloodHints()
	{
		if (MonoInstance<UI_PlayingUI>.instance == null)
			return;
		
		MonoInstance<UI_PlayingUI>.instance.CheckBloodHints();
	}
	
	public void SetHorseSprintEnable(bool enable)
	{
		if (MonoInstance<UI_PlayingUI>.instance == null)
			return;
		
		MonoInstance<UI_PlayingUI>.instance.SetHorseSprintEnable(enable);
	}

	public void CheckShootAndReloadButton()
	{
		if (MonoInstance<UI_PlayingUI>.instance == null)
			return;
		
		MonoInstance<UI_PlayingUI>.instance.CheckShootAndReloadButton();
	}
	
	public void SetCurrentHorseSprint(float length)
	{
		if (MonoInstance<UI_PlayingUI>.instance == null)
			return;
		
		MonoInstance<UI_PlayingUI>.instance.SetCurrentHorseSprint(length);
	}

	public void SetUIFollowTarget(ColliderParam colliderParam, Camera uiCamera, Camera mainCamera)
	{
		if (MonoInstance<UI_PlayingUI>.instance == null)
			return;
		
		MonoInstance<UI_PlayingUI>.instance.SetUIFollowTarget(colliderParam, uiCamera, mainCamera);
	}

	public ColliderType GetCurrentColliderType()
	{
		// With no HUD, ColliderType.Null is returned, so callers get a value instead of a null
		// reference.
		if (MonoInstance<UI_PlayingUI>.instance == null)
			return ColliderType.Null;

		return MonoInstance<UI_PlayingUI>.instance.GetCurrentColliderType();
	}
	
	public void SetUIFollowActive(bool enable)
	{
		if (MonoInstance<UI_PlayingUI>.instance == null)
			return;
		
		MonoInstance<UI_PlayingUI>.instance.SetUIFollowActive(enable);
	}
	

	public void ShowMissionFinish()
	{
		// Needs no HUD instance: it posts a message to UI_Manage to show the mission-related
		// window's success view, passing UIWindows.PlayingUI with it.
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show, new UIMissionRelatePara(MissionRelateWindows.MissionSuccess, UIWindows.PlayingUI));
	}

	public void UpdateMissionDescribeState()
	{
		if (MonoInstance<UI_PlayingUI>.instance == null)
			return;

		MonoInstance<UI_PlayingUI>.instance.UpdateMissionDescribeState();
	}

	public void ShopWeaponChange(int weaponID, bool isGun)
	{
		if (MonoInstance<UI_PlayingUI>.instance == null)
			return;
		
		MonoInstance<UI_PlayingUI>.instance.ShopWeaponChange(weaponID, isGun);
	}
	
	public void SetTutorialStep(UIPlayingTutorialStep tutorialStep)
	{
		if(MonoInstance<UI_PlayingUI>.instance == null)
			return;
		
		MonoInstance<UI_PlayingUI>.instance.SetTutorialStep(tutorialStep);
	}
}
