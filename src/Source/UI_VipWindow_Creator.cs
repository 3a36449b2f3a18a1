/*
 * Finds or creates the VIP window on demand and forwards calls to it. Under a static lock, Init
 * adopts a child named UI_VipWindow as MonoInstance<UI_VipWindow>.instance, or loads
 * UIPrefab/UI_VipWindow through the UICreator. Show runs Init first, while the button calls and
 * Hide's forwarding skip when no instance exists.
 */
using System;
using UnityEngine;

// VIP窗体
public class UI_VipWindow_Creator : MonoBehaviour, UIBase
{
    public UICreator creator = new UICreator();

    private string prefabName = "UI_VipWindow";

    private static System.Object _lock = new System.Object();
    public void Init()
    {
        lock (_lock)
        {
            gameObject.active = true;
            // The child search runs only while no instance is registered, so later calls reuse the
            // instance already found.
            if (MonoInstance<UI_VipWindow>.instance == null)
            {
                int count = transform.childCount;
                bool find = false;
                for (int i = 0; i < count; i++)
                {
                    if (transform.GetChild(i).name.Equals(prefabName))
                    {
                        find = true;

                        MonoInstance<UI_VipWindow>.instance = transform.GetChild(i).GetComponent<UI_VipWindow>();
                        break;
                    }
                }

                if (!find)
                {
                    creator.createUI(transform, "UIPrefab/" + prefabName);
                }
            }
        }
    }

    public void Show(object param)
    {
        Init();

        MonoInstance<UI_VipWindow>.instance.Show(param);
    }

    public void Hide(object param)
    {
        if (MonoInstance<UI_VipWindow>.instance != null)
        {
            MonoInstance<UI_VipWindow>.instance.Hide(param);
        }

        //需要销毁
        if (creator.willDestroy)
        {
            // Deactivates the window at once before destruction instead of waiting for the hide
            // animation's callback.
            if (MonoInstance<UI_VipWindow>.instance != null)
            {
                MonoInstance<UI_VipWindow>.instance.AnimationOutFinished();
            }
            creator.destroyUI();
        }
        // The holder stays active after hiding, just as Init sets it.
        gameObject.active = true;
    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_VipWindow>.instance != null)
        {
            MonoInstance<UI_VipWindow>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_VipWindow>.instance != null)
        {
            MonoInstance<UI_VipWindow>.instance.DisableButtons();
        }
    }
}
