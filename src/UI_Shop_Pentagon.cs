/*
 * Shows a five-axis stat chart and an upgrade button for one gun inside the shop, and drives the
 * weapon-upgrade tutorial step. Show stores the gun ID and calls UpdatePentagon. UpdatePentagon
 * reads the gun's ownership and level from GunLoader, sets the button's visibility, may start the
 * tutorial, and passes five mapped stats to UI_Shop_GunPentagon to build the chart shown by
 * uiPentagon. The parameterless UpdatePentagon reuses the stored gunID, so Show must have run
 * first. While the tutorial is on UpgradWeapon, a tap, click or Escape in Update, or a call to
 * Hide, marks it played and moves it to FinishedAll.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class UI_Shop_Pentagon : MonoBehaviour
{
    public UI_Shop uiShop;
    public UI_Shop_ModelUI uiPentagon;
    public UIButton buttonUpgrade;

    /// <summary>
    /// Gun shown by this panel. Show sets it, and the parameterless UpdatePentagon reuses it, for
    /// example after an upgrade.
    /// </summary>
    int gunID;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(buttonUpgrade.gameObject).onClick = ButtonOnClicked;
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame, but it only acts while the upgrade tutorial step is the current one.
        if (UI_Manage.GetInstance().uiCommon.uiTutorial.GetCurStep() == TutorialStep.UpgradWeapon)
        {
            if (Input.GetKeyDown(KeyCode.Escape) ||
                (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)))
            {
                CloseTutorial();
            }
        }
    }

    public void Hide()
    {
        if(UI_Manage.GetInstance().uiCommon.uiTutorial.GetCurStep() == TutorialStep.UpgradWeapon)
        {
            CloseTutorial();
        }

        gameObject.SetActiveRecursively(false);


    }

    void CloseTutorial()
    {
        GameDataSave.HasPlayedUpgradWeapon = true;
        UI_Manage.GetInstance().uiCommon.uiTutorial.SetTutorialShow(TutorialStep.FinishedAll);
    }

    public void Show(int _GunID)
    {
        gunID = _GunID;
        gameObject.SetActiveRecursively(true);
        UpdatePentagon();

    }

    public void EnableButtons()
    {
        buttonUpgrade.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonUpgrade.isEnabled = false;
    }

    void ButtonOnClicked(GameObject button)
    {
        if (button == buttonUpgrade.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);

            // Only opens the shop's upgrade window; the upgrade itself happens there.
            uiShop.ShowUpgradeWindow();
        }
    }

	public void UpdatePentagon()
    {
        UpdatePentagon(gunID);
    }

    public void UpdatePentagon(int gunID)
    {
        GunOriData gunOriData = GunLoader.GetGunOriData(gunID);
        GunRealtimeData gunRealData = GunLoader.GetGunRealtimeData(gunID);

        // There are three cases. An owned gun below level 10 shows the button and may trigger the
        // tutorial. An unowned gun hides it. An owned gun at level 10 or above still shows it.
        if (gunRealData.own && gunRealData.currentLevel < 10)
        {
            buttonUpgrade.gameObject.SetActiveRecursively(true);
            // The tutorial runs if the main tutorial is done but the upgrade one is not, or if the
            // shop requested it. The shop's flag is cleared, so that request fires once.
            if(GameDataSave.HasPlayedTutorial && !GameDataSave.HasPlayedUpgradWeapon ||
                uiShop.ShouldShowUprageWeapon)
            {
                uiShop.ShouldShowUprageWeapon = false;

                UI_Manage.GetInstance().uiCommon.uiTutorial.SetTutorialShow(TutorialStep.UpgradWeapon);
            }
        }
        else if (!gunRealData.own)
        {
            buttonUpgrade.gameObject.SetActiveRecursively(false);
        }
        else
        {
            buttonUpgrade.gameObject.SetActiveRecursively(true);
        }

        // Owned guns show stats for their current level; unowned guns keep the base data from
        // GetGunOriData.
        if (gunRealData.own)
        {
            gunOriData = GunLoader.GetOwnedGunLevelData(gunID);
        }
      
        //五芒星
        List<float> faxis = new List<float>();

        float fData = 1.0f;

        // Axis order is fixed: attack, ammo, reload, fire interval, range. Each raw stat is mapped
        // by its own MathfVec helper before being added.
        fData = MathfVec.GetPower01(gunOriData.gun_atk);
        faxis.Add(fData);

        fData = MathfVec.GetAMMD01(gunOriData.bullet_num);
        faxis.Add(fData);

        fData = MathfVec.GetReload01(gunOriData.reload_time);
        faxis.Add(fData);

        fData = MathfVec.GetShootBetweenTime01(gunOriData.shoot_time);
        faxis.Add(fData);

        fData = MathfVec.GetShootRange01(gunOriData.gun_range);
        faxis.Add(fData);

        uiPentagon.Show(UI_Shop_GunPentagon.Instance.GeneratePentagon(faxis));
    }
}
