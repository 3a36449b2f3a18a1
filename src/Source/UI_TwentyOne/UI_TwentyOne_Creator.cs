/*
 * Finds or creates the twenty-one window on demand and forwards calls to it. Under a static lock,
 * Init adopts a child named UI_TwentyOne as MonoInstance<UI_TwentyOne>.instance, or has the
 * UICreator load UIPrefab/UI_TwentyOne under this transform. Show runs Init before forwarding. The
 * other forwarding methods skip the call when no instance exists, and GetBetType then returns
 * PriceType.Null.
 */
using System;
using UnityEngine;

// 21点窗体生成器
public class UI_TwentyOne_Creator : MonoBehaviour, UIBase
{
    public UICreator creator = new UICreator();

    private string prefabName = "UI_TwentyOne";

    private static System.Object _lock = new System.Object();
    public void Init()
    {
        lock (_lock)
        {
            // Activates the holder before searching or creating; Hide also leaves it active.
            gameObject.active = true;
            if (MonoInstance<UI_TwentyOne>.instance == null)
            {
                int count = transform.childCount;
                bool find = false;
                for (int i = 0; i < count; i++)
                {
                    // Matching is by exact child name; the first match is taken and ends the
                    // search.
                    if (transform.GetChild(i).name.Equals(prefabName))
                    {
                        find = true;

                        MonoInstance<UI_TwentyOne>.instance = transform.GetChild(i).GetComponent<UI_TwentyOne>();
                        break;
                    }
                }

                if (!find)
                {
                    // With no matching child, the prefab path becomes "UIPrefab/UI_TwentyOne".
                    creator.createUI(transform, "UIPrefab/" + prefabName);
                }
            }
        }
    }

    public void Show(object param)
    {
        Init();

        MonoInstance<UI_TwentyOne>.instance.Show(param);
    }

    public void SetCurrentWindow(TwentyOneWindows window,UIWindows whichCallMe)
    {
        if (MonoInstance<UI_TwentyOne>.instance != null)
        {
            MonoInstance<UI_TwentyOne>.instance.SetCurrentWindow(window,whichCallMe);
        }
    }

    public void Hide(object param)
    {
        if (MonoInstance<UI_TwentyOne>.instance != null)
        {
            MonoInstance<UI_TwentyOne>.instance.Hide(param);
        }

        //需要销毁
        if (creator.willDestroy)
        {
            // Destruction happens only when the creator's willDestroy flag is set; otherwise the
            // hidden window is kept.
            creator.destroyUI();
        }
        gameObject.active = true;
    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_TwentyOne>.instance != null)
        {
            MonoInstance<UI_TwentyOne>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_TwentyOne>.instance != null)
        {
            MonoInstance<UI_TwentyOne>.instance.DisableButtons();
        }
    }

    public void UpdateScore(bool Finish)
    {
        if (MonoInstance<UI_TwentyOne>.instance != null)
        {
            MonoInstance<UI_TwentyOne>.instance.UpdateScore(Finish);
        }
    }

    public void SetWindowState(TwentyOneWindowState state)
    {
        if (MonoInstance<UI_TwentyOne>.instance != null)
        {
            MonoInstance<UI_TwentyOne>.instance.SetWindowState(state);
        }
    }

    public PriceType GetBetType()
    {
        if (MonoInstance<UI_TwentyOne>.instance != null)
        {
            return MonoInstance<UI_TwentyOne>.instance.GetBetType();
        }
        // PriceType.Null tells callers the window has not been set up yet.
        return PriceType.Null;
    }

    public void ShowBlackjack()
    {
        if (MonoInstance<UI_TwentyOne>.instance != null)
        {
            MonoInstance<UI_TwentyOne>.instance.ShowBlackjack();
        }
    }

    public void ShowBust()
    {
        if (MonoInstance<UI_TwentyOne>.instance != null)
        {
            MonoInstance<UI_TwentyOne>.instance.ShowBust();
        }
    }
}
