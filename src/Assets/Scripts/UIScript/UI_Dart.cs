/*
 * Creates the UI_Dart window under this object when it is first needed, then forwards calls to it.
 * Init looks for a child named UI_Dart and registers its component as the shared
 * MonoInstance<UI_Dart>.instance; if there is no such child, it asks the UICreator to build the
 * window from the UIPrefab/UI_Dart resource. Show runs Init before it delegates. Every other
 * method checks the shared instance first, so a call made before the window exists does nothing or
 * returns a fixed default.
 */
using UnityEngine;
public class UI_Dart_Creator : MonoBehaviour, UIBase
{
    public UICreator creator = new UICreator();
    string prefabName = "UI_Dart";
    /// <summary>
    /// Static, so every creator shares one lock. Init holds it while it checks and sets the shared
    /// instance.
    /// </summary>
    static object _lock = new object();
    public void Init()
    {
        lock (_lock)
        {
            gameObject.active = true;

            // The lookup runs only while no instance is registered. An existing child named
            // UI_Dart is reused, so the prefab is not built again.
            if (MonoInstance<UI_Dart>.instance == null)
            {
                int count = transform.childCount;
                bool foundPrefab = false;
                for (int i = 0; i < count; ++i)
                {
                    if (transform.GetChild(i).name.Equals(prefabName))
                    {
                        foundPrefab = true;
                        MonoInstance<UI_Dart>.instance = transform.GetChild(i).GetComponent<UI_Dart>();
                        break;
                    }
                }
                if (!foundPrefab)
                {
                    creator.createUI(transform, "UIPrefab/" + prefabName);
                }
            }
        }
    }

    public void Show(object param)
    {
        Init();
        MonoInstance<UI_Dart>.instance.Show(param);
    }
    public void Hide(object param)
    {
        if (MonoInstance<UI_Dart>.instance != null)
        {
            MonoInstance<UI_Dart>.instance.Hide(param);
        }
        // The created UI is destroyed only when the creator's willDestroy flag is set. Otherwise
        // it is only hidden.
        if (creator.willDestroy)
        {
            creator.destroyUI();
        }
        // The creator's own object is made active again after hiding, whether or not the created
        // UI was destroyed.
        gameObject.active = true;

    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_Dart>.instance != null)
        {
            MonoInstance<UI_Dart>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_Dart>.instance != null)
        {
            MonoInstance<UI_Dart>.instance.DisableButtons();
        }
    }

    public int GetBetNumber()
    {
        if (MonoInstance<UI_Dart>.instance != null)
        {
            return MonoInstance<UI_Dart>.instance.GetBetNumber();
        }
        // With no window yet, the bet number is 0.
        return 0;
    }

    public PriceType GetBetType()
    {
        if (MonoInstance<UI_Dart>.instance != null)
        {
            return MonoInstance<UI_Dart>.instance.GetBetType();
        }
        // With no window yet, the bet type falls back to Gold.
        return PriceType.Gold;
    }

    public int GetPlayerNumber()
    {
        if (MonoInstance<UI_Dart>.instance != null)
        {
            return MonoInstance<UI_Dart>.instance.GetPlayerNumber();
        }
        // With no window the game counts as single-player.
        return 1;
    }

    public void ShowShootingRound()
    {
        if (MonoInstance<UI_Dart>.instance != null)
        {
            MonoInstance<UI_Dart>.instance.ShowShootingRound();
        }
    }

    public void UpdateShootingScore()
    {
        if (MonoInstance<UI_Dart>.instance != null)
        {
            // Forwards to UpdateShootingState; the two names differ but nothing else is done here.
            MonoInstance<UI_Dart>.instance.UpdateShootingState();
        }
    }

    public void ShowCurrentScore()
    {
        if (MonoInstance<UI_Dart>.instance != null)
        {
            MonoInstance<UI_Dart>.instance.ShowCurrentScore();
        }
    }

    public void ShowRoundScore()
    {
        if (MonoInstance<UI_Dart>.instance != null)
        {
            MonoInstance<UI_Dart>.instance.ShowRoundScore();
        }
    }

    public void SetCurrentWindow(DartWindows window,UIWindows whichCallMe)
    {
        if (MonoInstance<UI_Dart>.instance != null)
        {
            MonoInstance<UI_Dart>.instance.SetCurrentWindow(window, whichCallMe);
        }
    }
}
