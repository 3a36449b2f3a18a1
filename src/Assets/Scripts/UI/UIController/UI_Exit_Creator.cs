/*
 * Finds or builds the quit-confirmation panel on demand and relays calls to the
 * MonoInstance<UI_Exit> singleton; every relay except Show skips the call while no panel exists.
 * Init reuses a direct child named exactly "UI_Exit" and otherwise creates "UIPrefab/UI_Exit"
 * under this transform.
 */
using UnityEngine;

public class UI_Exit_Creator : MonoBehaviour,UIBase
{
    public UICreator creator=new UICreator();
    private string prefabName = "UI_Exit";

	public UI_Exit_Creator()
	{
		
	}


    private static System.Object _lock = new System.Object();

    public void Init()
    {
        // The lock is static and so shared by all instances of this creator class; overlapping
        // Init calls cannot both see a null singleton and both build a panel.
        lock (_lock)
        {
            this.gameObject.active = true;
            if (MonoInstance<UI_Exit>.instance == null)
            {
                int childCount = this.gameObject.transform.childCount;
                bool exist = false;
                for (int i = 0; i < childCount; i++)
                {
                    if (this.gameObject.transform.GetChild(i).name.Equals(prefabName))
                    {
                        exist = true;
                        MonoInstance<UI_Exit>.instance = this.gameObject.transform.GetChild(i).GetComponent<UI_Exit>();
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

	public void Show (object param)
	{
        Init();
		MonoInstance<UI_Exit>.instance.Show(param);
	}

	public void Hide (object param)
	{
        if (MonoInstance<UI_Exit>.instance != null)
        {
            MonoInstance<UI_Exit>.instance.Hide(param);
        }
        // For a panel marked for destruction, AnimationOutFinished deactivates it immediately
        // instead of after the fade, and then destroyUI releases it.
        if (creator.willDestroy)
        {
            if (MonoInstance<UI_Exit>.instance != null)
            {
                MonoInstance<UI_Exit>.instance.AnimationOutFinished();
            }
            creator.destroyUI();
        }
        this.gameObject.active = true;
	}


    public void EnableButtons()
    {
        if (MonoInstance<UI_Exit>.instance != null)
        {
            MonoInstance<UI_Exit>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_Exit>.instance != null)
        {
            MonoInstance<UI_Exit>.instance.DisableButtons();
        }
    }

}
