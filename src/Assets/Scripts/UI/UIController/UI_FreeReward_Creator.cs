/*
 * Creates or recovers the free-reward popup the first time it is needed and passes show, hide and
 * button calls to the MonoInstance<UI_FreeReward> singleton. Init reuses an existing direct child
 * called "UI_FreeReward" and otherwise builds one from "UIPrefab/UI_FreeReward". Show always runs
 * Init first.
 */
using UnityEngine;

public class UI_FreeReward_Creator : MonoBehaviour, UIBase
{
    public UICreator creator = new UICreator();
    private string prefabName = "UI_FreeReward";

    public UI_FreeReward_Creator()
    {
        
    }


    private static System.Object _lock = new System.Object();

    public void Init()
    {
        // The lock is static per creator class, so overlapping Init calls are serialized and the
        // child scan and creation never run twice at the same time.
        lock (_lock)
        {
            this.gameObject.active = true;
            if (MonoInstance<UI_FreeReward>.instance == null)
            {
                int childCount = this.gameObject.transform.childCount;
                bool exist = false;
                for (int i = 0; i < childCount; i++)
                {
                    if (this.gameObject.transform.GetChild(i).name.Equals(prefabName))
                    {
                        exist = true;
                        MonoInstance<UI_FreeReward>.instance = this.gameObject.transform.GetChild(i).GetComponent<UI_FreeReward>();
                        break;
                    }
                }
                if (!exist)
                {
                    creator.createUI(this.transform, "UIPrefab/" + prefabName);
                }
            }
        }
    }

    public void Show(object param)
    {
        Init();
        MonoInstance<UI_FreeReward>.instance.Show(param);
    }

    public void Hide(object param)
    {
        if (MonoInstance<UI_FreeReward>.instance != null)
        {
            MonoInstance<UI_FreeReward>.instance.Hide(param);
        }
        // When the creator will destroy the popup, AnimationOutFinished deactivates it at once
        // rather than waiting for the fade-out that Hide has just started.
        if (creator.willDestroy)
        {
            if (MonoInstance<UI_FreeReward>.instance != null)
            {
                MonoInstance<UI_FreeReward>.instance.AnimationOutFinished();
            }
            creator.destroyUI();
        }
        this.gameObject.active = true;
    }


    /// <summary>
    /// Button state is forwarded only when the popup exists; otherwise the call does nothing.
    /// </summary>
    public void EnableButtons()
    {
        if (MonoInstance<UI_FreeReward>.instance != null)
        {
            MonoInstance<UI_FreeReward>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_FreeReward>.instance != null)
        {
            MonoInstance<UI_FreeReward>.instance.DisableButtons();
        }
    }

}
