/*
 * A lazily created front for the quick-draw UI. Init finds the UI under this object, or builds it
 * from a prefab. Every other call is passed on to the MonoInstance<UI_QuickDraw> singleton. Each
 * pass-through checks that the instance is not null, so calls made before Init, or after the UI is
 * destroyed, do nothing. In that case the getters return fixed defaults instead.
 */
using System;
using UnityEngine;

public class UI_QuickDraw_Creator : MonoBehaviour, UIBase
{
	public UICreator creator = new UICreator();

	private string prefabName = "UI_QuickDraw";

	/// <summary>
	/// This lock object is shared by every instance of this creator, so Init calls that overlap are
	/// serialised.
	/// </summary>
	private static object _lock = new object();

	public void Init()
	{
		object @lock = UI_QuickDraw_Creator._lock;
		lock (@lock)
		{
			// The holder is activated first so the child search and prefab creation run on an
			// active parent.
			base.gameObject.active = true;
			if (MonoInstance<UI_QuickDraw>.instance == null)
			{
				// A child whose name exactly matches the prefab name is taken as an existing copy.
				// Its UI_QuickDraw component is then bound as the singleton, which avoids making a
				// second copy.
				int childCount = base.transform.childCount;
				bool flag = false;
				for (int i = 0; i < childCount; i++)
				{
					Transform child = base.transform.GetChild(i);
					if (child.name.Equals(this.prefabName))
					{
						flag = true;
						MonoInstance<UI_QuickDraw>.instance = child.GetComponent<UI_QuickDraw>();
						break;
					}
				}
				if (!flag)
				{
					// With no matching child, a new one is created from the resource path
					// UIPrefab/UI_QuickDraw. This method does not set the instance on that path.
					this.creator.createUI(base.transform, "UIPrefab/" + this.prefabName);
				}
			}
		}
	}

	public void Show(object param)
	{
		// Init runs first so the singleton is located or built before Show is passed on.
		this.Init();
		MonoInstance<UI_QuickDraw>.instance.Show(param);
	}

	public void Hide(object param)
	{
		if (MonoInstance<UI_QuickDraw>.instance != null)
		{
			MonoInstance<UI_QuickDraw>.instance.Hide(param);
		}
		// When the creator is marked for destruction, the UI is destroyed right after its Hide is
		// passed on. The holder is then left active for the next Init.
		if (this.creator.willDestroy)
		{
			this.creator.destroyUI();
		}
		base.gameObject.active = true;
	}

	public void EnableButtons()
	{
		if (MonoInstance<UI_QuickDraw>.instance != null)
		{
			MonoInstance<UI_QuickDraw>.instance.EnableButtons();
		}
	}

	public void DisableButtons()
	{
		if (MonoInstance<UI_QuickDraw>.instance != null)
		{
			MonoInstance<UI_QuickDraw>.instance.DisableButtons();
		}
	}

	public int GetBetNumber()
	{
		if (MonoInstance<UI_QuickDraw>.instance != null)
		{
			return MonoInstance<UI_QuickDraw>.instance.GetBetNumber();
		}
		// With no UI, the bet is 0.
		return 0;
	}

	public PriceType GetBetType()
	{
		if (MonoInstance<UI_QuickDraw>.instance != null)
		{
			return MonoInstance<UI_QuickDraw>.instance.GetBetType();
		}
		// With no UI, the bet type defaults to gold.
		return PriceType.Gold;
	}

	public void ShowShootingRound()
	{
		if (MonoInstance<UI_QuickDraw>.instance != null)
		{
			MonoInstance<UI_QuickDraw>.instance.ShowShootingRound();
		}
	}

	public void ShowShootingFire()
	{
		if (MonoInstance<UI_QuickDraw>.instance != null)
		{
			MonoInstance<UI_QuickDraw>.instance.ShowShootingFire();
		}
	}

	public void ShowReady()
	{
		if (MonoInstance<UI_QuickDraw>.instance != null)
		{
			MonoInstance<UI_QuickDraw>.instance.ShowReady();
		}
	}

	public void UpdateShowingState()
	{
		if (MonoInstance<UI_QuickDraw>.instance != null)
		{
			MonoInstance<UI_QuickDraw>.instance.UpdateShowingState();
		}
	}

	public void ShowShootingSuccess()
	{
		if (MonoInstance<UI_QuickDraw>.instance != null)
		{
			MonoInstance<UI_QuickDraw>.instance.ShowShootingSuccess();
		}
	}

	public void ShowShootingFailed()
	{
		if (MonoInstance<UI_QuickDraw>.instance != null)
		{
			MonoInstance<UI_QuickDraw>.instance.ShowShootingFailed();
		}
	}

	public void ShowMissShoot()
	{
		if (MonoInstance<UI_QuickDraw>.instance != null)
		{
			// This forwards to UI_QuickDraw.ShowShootMiss, which has a different name.
			MonoInstance<UI_QuickDraw>.instance.ShowShootMiss();
		}
	}

	public void SetCanShootUiActive(bool enable)
	{
		if (MonoInstance<UI_QuickDraw>.instance != null)
		{
			MonoInstance<UI_QuickDraw>.instance.SetCanShootUiActive(enable);
		}
	}

	public void SetCanShootUiTarget(Transform target, Camera uiCamera, Camera mainCamera)
	{
		if (MonoInstance<UI_QuickDraw>.instance != null)
		{
			MonoInstance<UI_QuickDraw>.instance.SetCanShootUiTarget(target, uiCamera, mainCamera);
		}
	}

	public void SetCanShootUiCanShoot(bool canShoot)
	{
		if (MonoInstance<UI_QuickDraw>.instance != null)
		{
			MonoInstance<UI_QuickDraw>.instance.SetCanShootUiCanShoot(canShoot);
		}
	}

	public void SetMyJoystickEnable(bool enable)
	{
		if (MonoInstance<UI_QuickDraw>.instance != null)
		{
			MonoInstance<UI_QuickDraw>.instance.SetMyJoystickEnable(enable);
		}
	}

	public void SetCurrentWindow(QuickDrawWindows window, UIWindows whichCallMe)
	{
		if (MonoInstance<UI_QuickDraw>.instance != null)
		{
			MonoInstance<UI_QuickDraw>.instance.SetCurrentWindow(window, whichCallMe);
		}
	}
}
