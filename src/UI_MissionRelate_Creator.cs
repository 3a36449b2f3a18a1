/*
 * Lazily attaches the UI_MissionRelate singleton beneath this holder and forwards UI calls to it.
 * Init first looks for a child whose name equals prefabName and adopts that child's component as
 * the instance. Only when no such child exists does it ask UICreator to build the prefab from the
 * UIPrefab folder. Show always runs Init before delegating, while the other methods do nothing
 * when no instance exists.
 */
using UnityEngine;

public class UI_MissionRelate_Creator : MonoBehaviour, UIBase
{
    /// <summary>
    /// Static, so every creator of this class shares one lock and Init calls run one after another.
    /// </summary>
    private static System.Object _lock = new System.Object();
    public UICreator creator = new UICreator();
    private string prefabName = "UI_MissionRelate";

    public UI_MissionRelate_Creator()
    {
    }

    public void Init()
    {
        lock (_lock)
        {
            gameObject.active = true;
            // An existing instance skips the search entirely, even if it lives under another
            // holder.
            if (MonoInstance<UI_MissionRelate>.instance == null)
            {
                int childNum = transform.childCount;
                bool isHave = false;

                for (int i = 0; i < childNum; i++)
                {
                    if (transform.GetChild(i).name.Equals(prefabName))
                    {
                        isHave = true;
                        MonoInstance<UI_MissionRelate>.instance = transform.GetChild(i).GetComponent<UI_MissionRelate>();

                        break;
                    }
                }
                if (!isHave)
                {
                    creator.createUI(transform, "UIPrefab/" + prefabName);
                }
            }
        }
    }

    public void Show(System.Object param)
    {
        Init();
        // Relies on Init having found or created the instance; if it is still null, this call
        // throws.
        UI_MissionRelate.instance.Show(param);
    }

    public void Hide(System.Object param)
    {
        if (UI_MissionRelate.instance != null)
        {
            UI_MissionRelate.instance.Hide(param);
        }

        // The built UI is destroyed only when the creator's willDestroy flag is set. The holder is
        // then set active again whichever way this goes.
        if (creator.willDestroy)
        {
            creator.destroyUI();
        }
        gameObject.active = true; 
    }

    public void EnableButtons()
    {
        if (UI_MissionRelate.instance != null)
        {
            UI_MissionRelate.instance.EnableButtons();
        }
    }

     public void DisableButtons()
    {
        if (UI_MissionRelate.instance != null)
        {
            UI_MissionRelate.instance.DisableButtons();
        }
    }

     public void RetryMission()
     {
         if (UI_MissionRelate.instance != null)
         {
             UI_MissionRelate.instance.RetryMission();
         }
     }

     public void GiveUpMission()
     {
         if (UI_MissionRelate.instance != null)
         {
             UI_MissionRelate.instance.GiveUpMission();
         }
     }

    public void SkipMission()
     {
         if (UI_MissionRelate.instance != null)
         {
             UI_MissionRelate.instance.SkipMission();
         }
     } 
}
