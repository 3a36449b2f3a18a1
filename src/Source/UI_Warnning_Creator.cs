/*
 * Finds or creates the warning window on demand and forwards calls to it. Under a static lock,
 * Init adopts a child named UI_Warnning as MonoInstance<UI_Warnning>.instance, or loads
 * UIPrefab/UI_Warnning through the UICreator. Show runs Init first, and the other forwarding calls
 * skip when no instance exists.
 */
using System;
using UnityEngine;

// 警告窗体
public class UI_Warnning_Creator : MonoBehaviour, UIBase
{
    public UICreator creator = new UICreator();

    private string prefabName = "UI_Warnning";

    private static System.Object _lock = new System.Object();
    public void Init()
    {
        lock (_lock)
        {
            gameObject.active = true;
            // The child search runs only while no instance is registered, so later calls reuse the
            // instance already found.
            if (MonoInstance<UI_Warnning>.instance == null)
            {
                int count = transform.childCount;
                bool find = false;
                for (int i = 0; i < count; i++)
                {
                    if (transform.GetChild(i).name.Equals(prefabName))
                    {
                        find = true;

                        MonoInstance<UI_Warnning>.instance = transform.GetChild(i).GetComponent<UI_Warnning>();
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

        MonoInstance<UI_Warnning>.instance.Show(param);
    }

    public void Hide(object param)
    {
        if (MonoInstance<UI_Warnning>.instance != null)
        {
            MonoInstance<UI_Warnning>.instance.Hide(param);
        }

        //需要销毁
        if (creator.willDestroy)
        {
            if (MonoInstance<UI_Warnning>.instance != null)
            {
                // Deactivates the window at once before destruction rather than after the hide
                // animation.
                MonoInstance<UI_Warnning>.instance.AnimationOutFinished();
            }
            creator.destroyUI();
        }
        // The holder is left active after hiding, just as Init sets it.
        gameObject.active = true;
    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_Warnning>.instance != null)
        {
            MonoInstance<UI_Warnning>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_Warnning>.instance != null)
        {
            MonoInstance<UI_Warnning>.instance.DisableButtons();
        }
    }
}
