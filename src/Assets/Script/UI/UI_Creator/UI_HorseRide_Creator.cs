/*
 * Wraps the horse-ride panel behind the UIBase interface. Init makes sure a UI_HorseRide exists,
 * either by adopting a child object named after prefabName or by instantiating the prefab through
 * creator. Every other call forwards to the MonoInstance<UI_HorseRide> singleton. Until Show has
 * run Init and a panel is registered, the forwarders do nothing or return fallback values.
 */
using UnityEngine;

public class UI_HorseRide_Creator : MonoBehaviour, UIBase
{
	private static object _lock = new object();
	
	public UICreator creator = new UICreator();
	
	private string prefabName = "UI_HorseRide";
	
	public void Init()	
	{
		// The lock keeps Init calls from overlapping, so two calls cannot both search and
		// instantiate. The lock object is static, so all instances of this creator share it.
		lock(_lock)
		{
			gameObject.active = true;
			if( null == MonoInstance<UI_HorseRide>.instance)
			{
				int childCount = transform.childCount;
				bool hasFound = false;
				for(int i = 0; i<childCount; ++i)
				{
					// The match is on the exact object name "UI_HorseRide", so a panel already
					// placed under this transform is reused instead of being duplicated.
					if(transform.GetChild(i).name.Equals(prefabName))
					{
						hasFound = true;
						MonoInstance<UI_HorseRide>.instance = transform.GetChild(i).GetComponent<UI_HorseRide>();
						break;
					}
					
				}
				// No child matched, so the prefab is instantiated from the resource path
				// "UIPrefab/UI_HorseRide" under this transform.
				if(false == hasFound)
				{
					creator.createUI(transform, "UIPrefab/" + prefabName);
				}
			}			
		}
	}
	public void Show(object param)
	{
		Init();
		// This relies on Init having left a registered panel in MonoInstance; the call is not
		// null-checked like the other forwarders.
		MonoInstance<UI_HorseRide>.instance.Show(param);
	}
	
	public void Hide(object param)
	{
		if( null != MonoInstance<UI_HorseRide>.instance)
		{
			MonoInstance<UI_HorseRide>.instance.Hide(param);
		}
		if (creator.willDestroy)
		{
			creator.destroyUI();
		}
		// The creator object itself stays active after hiding; only the panel is hidden, and it is
		// also destroyed when creator.willDestroy is set.
		gameObject.active = true;
	}
	public void EnableButtons()
	{
		if( null != MonoInstance<UI_HorseRide>.instance)
		{
			MonoInstance<UI_HorseRide>.instance.EnableButtons();
		}
	}
	public void DisableButtons()
	{
		if( null != MonoInstance<UI_HorseRide>.instance)
		{
			MonoInstance<UI_HorseRide>.instance.DisableButtons();
		}
	}
	public int GetBetNumber()
	{
		if( null != MonoInstance<UI_HorseRide>.instance)
		{
			return MonoInstance<UI_HorseRide>.instance.GetBetNumber();
		}
		return 0;
	}
	public PriceType GetBetType()
	{
		if( null != MonoInstance<UI_HorseRide>.instance)
		{
			return MonoInstance<UI_HorseRide>.instance.GetBetType();
		}
		return PriceType.Gold;
	}
	
	public void SetCurrentHorseSprint(float length)
	{
		if( null != MonoInstance<UI_HorseRide>.instance)
		{
			MonoInstance<UI_HorseRide>.instance.SetCurrentHorseSprint(length);
		}
	}
	
	public void ShowReady()
	{
		if( null != MonoInstance<UI_HorseRide>.instance)
		{
			MonoInstance<UI_HorseRide>.instance.ShowReady();
		}
	}
	
	public void ShowGo()
	{
		if( null != MonoInstance<UI_HorseRide>.instance)
		{
			MonoInstance<UI_HorseRide>.instance.ShowGo();
		}
	}
	
	public void ArriveDestination()
	{
		if( null != MonoInstance<UI_HorseRide>.instance)
		{
			MonoInstance<UI_HorseRide>.instance.ArriveDestination();
		}
	}
	
	public void StartRideTime()
	{
		if( null != MonoInstance<UI_HorseRide>.instance)
		{
			MonoInstance<UI_HorseRide>.instance.StartRideTime();
		}
	}
	
	public float GetCostTime()
	{
		if( null != MonoInstance<UI_HorseRide>.instance)
		{
			return MonoInstance<UI_HorseRide>.instance.GetCostTime();
		}
		// Fallback when no panel exists; callers read it as the ride's elapsed time.
		return 10000;
	}
	
	public void SetCurrentWindow(HorseRideWindows window, UIWindows whichCallMe)
	{
		if( null != MonoInstance<UI_HorseRide>.instance)
		{
			MonoInstance<UI_HorseRide>.instance.SetCurrentWindow(window, whichCallMe);
		}
	}
}
