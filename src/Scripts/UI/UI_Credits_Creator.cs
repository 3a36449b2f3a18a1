/*
 * Finds or creates the UI_Credits screen under this object and forwards the UIBase calls to the
 * instance held in MonoInstance<UI_Credits>.instance. Init first looks for an existing child with
 * the prefab's name, and only if none is found loads UIPrefab/UI_Credits through the UICreator.
 * Show calls Init before forwarding, while the other methods do nothing when no instance exists
 * yet.
 */
using System;
using UnityEngine;

public class UI_Credits_Creator : MonoBehaviour, UIBase
{
    public UICreator creator = new UICreator();
    private static object _lock = new object();
    private string prefabName = "UI_Credits";

    public void DisableButtons()
    {
        if (MonoInstance<UI_Credits>.instance != null)
        {
            MonoInstance<UI_Credits>.instance.DisableButtons();
        }
    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_Credits>.instance != null)
        {
            MonoInstance<UI_Credits>.instance.EnableButtons();
        }
    }

    public void Hide(object param)
    {
        if (MonoInstance<UI_Credits>.instance != null)
        {
            MonoInstance<UI_Credits>.instance.Hide(param);
        }
        // When the creator is set to destroy its UI, the screen is deactivated at once instead of
        // waiting for the fade-out, and then destroyed.
        if (this.creator.willDestroy)
        {
            if (MonoInstance<UI_Credits>.instance != null)
            {
                MonoInstance<UI_Credits>.instance.AnimationOutFinished();
            }
            this.creator.destroyUI();
        }
        base.gameObject.active = true;
    }

    public void Init()
    {
        // The lock object is static, so Init calls on any creator of this type are serialized.
        lock (_lock)
        {
            base.gameObject.active = true;
            if (MonoInstance<UI_Credits>.instance == null)
            {
                int childCount = base.transform.childCount;
                bool flag = false;
                for (int i = 0; i < childCount; i++)
                {
                    if (base.transform.GetChild(i).name.Equals(this.prefabName))
                    {
                        flag = true;
                        MonoInstance<UI_Credits>.instance = base.transform.GetChild(i).GetComponent<UI_Credits>();
                        break;
                    }
                }
                // No child carries the prefab's name, so the prefab is created from the UIPrefab
                // folder.
                if (!flag)
                {
                    this.creator.createUI(base.transform, "UIPrefab/" + this.prefabName);
                }
            }
        }
    }

    public void Show(object param)
    {
        this.Init();
        // If Init left the instance null, this call throws.
        MonoInstance<UI_Credits>.instance.Show(param);
    }
}
