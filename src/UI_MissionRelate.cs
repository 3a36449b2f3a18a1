/*
 * Hosts the four mission dialogs (accept, success, failed and give-up) as one UI singleton and
 * sends each request to one of them. Show takes a UIMissionRelatePara, turns the whole hierarchy
 * off and then turns only the root back on. SetCurrentWindow then picks a child from showWhich and
 * shows it. uiPara is shared state: it records which child is current, so KeyEscapeClicked later
 * forwards escape to that same child. Button toggling, retry, give-up and skip go straight to the
 * children, and retry and give-up also trigger a delayed full-screen ad call.
 */
using System;
using UnityEngine;

public class UI_MissionRelate : MonoInstance<UI_MissionRelate>, UIBase
{
    //UI------------------------------------------------------------------
    public UI_MissionSuccess uiMSuccess;
    public UI_MissionFailed uiMFailed;
    public UI_MissionAccept uiMAccept;
    public UI_MissionGiveUp uiMGiveUp;

    [HideInInspector]
    public UIMissionRelatePara uiPara = new UIMissionRelatePara();
    /// <summary>
    /// Guards the reset of localScale to 1, which runs only on the first Show.
    /// </summary>
    private bool hasSetScale = false;
    public UI_MissionRelate()
    {
    }

    public void Show(System.Object param)
    {
        Debug.Log("+++ UI_MissionRelate.Show()");

        if(!hasSetScale)
        {
            transform.localScale = new Vector3(1, 1, 1);
            hasSetScale = true;
        }

        // The hard cast needs a UIMissionRelatePara. A null or wrongly typed param makes this line
        // or the uiPara read below throw.
        uiPara = (UIMissionRelatePara)param;
        // Switching the whole tree off hides any child left open from the last call. Only the root
        // comes back on, so no dialog is visible until the chosen child's Show runs.
        this.gameObject.SetActiveRecursively(false);
        this.gameObject.active = true;

        SetCurrentWindow(uiPara.showWhich, uiPara.whichCallMe);
    }

    /// <summary>
    /// Writes the window and caller into uiPara before the switch, so the failed dialog receives
    /// the updated parameters. Both failed variants go to the same child, which gets the variant as
    /// an argument. An unlisted value shows nothing.
    /// </summary>
    public void SetCurrentWindow(MissionRelateWindows window, UIWindows whichCallMe)
    {
        uiPara.showWhich = window;
        uiPara.whichCallMe = whichCallMe;

        switch (uiPara.showWhich)
        {
            case MissionRelateWindows.MissionAccept:
                uiMAccept.Show(this, uiPara.missionType, uiPara.missionID);
                break;

            case MissionRelateWindows.MissionSuccess:
                uiMSuccess.Show(this);
                break;

            case MissionRelateWindows.MissionFailed_Retry:
            case MissionRelateWindows.MissionFailed_RetryContinue:
                uiMFailed.Show(this, window, uiPara);
                break;

            case MissionRelateWindows.MissionGiveUp:
                uiMGiveUp.Show(this, whichCallMe);
                break;

            default:
                break;
        }
    }

    public void Hide(System.Object param)
    {
        this.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Only the accept, success and failed children are touched here and in DisableButtons.
    /// </summary>
    public void EnableButtons()
    {
        uiMAccept.EnableButtons();
        uiMSuccess.EnableButtons();
        uiMFailed.EnableButtons();
    }

    public void DisableButtons()
    {
        uiMAccept.DisableButtons();
        uiMSuccess.DisableButtons();
        uiMFailed.DisableButtons();
    }

    public void KeyEscapeClicked()
    {
        // Escape is ignored while the root is inactive, for example after Hide.
        if (this.gameObject.active == true)
        {
            switch(uiPara.showWhich)
            {
                case MissionRelateWindows.MissionAccept:
                    uiMAccept.KeyEscapeClicked();
                    break;
                case MissionRelateWindows.MissionSuccess:
                    uiMSuccess.KeyEscapeClicked();
                    break;
                case MissionRelateWindows.MissionFailed_Retry:
                case MissionRelateWindows.MissionFailed_RetryContinue:
                    uiMFailed.KeyEscapeClicked();
                    break;
                case MissionRelateWindows.MissionGiveUp:
                    uiMGiveUp.KeyEscapeClicked();
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Only Gem and GoldAdd are handled. Both open the store through UI_Manage with MissionRelateUI
    /// as the caller, and they differ only in price type.
    /// </summary>
    public void CommonButtonClicked(UICommonButtons button)
    {
        if(button == UICommonButtons.Gem)
        {
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gem, UIWindows.MissionRelateUI));
        }
        else if(button == UICommonButtons.GoldAdd)
        {
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gold, UIWindows.MissionRelateUI));
        }
    }

    public void RetryMission()
    {
        // The failed dialog acts first, and then the ad callback gets the same fixed code that
        // GiveUpMission uses.
        uiMFailed.RetryMission();

		//全屏界面播放延时处理
		AdVedioCallBack.Instance.ShowDelayFullScreen("18");
	}

    public void GiveUpMission()
    {
        uiMFailed.GiveUpMission();

		//全屏界面播放延时处理
		AdVedioCallBack.Instance.ShowDelayFullScreen("18");
	}

    public void OnEnable()
    {
        Debug.Log("+++ UI_MissionRelate.OnEnable()");
    }

    public void SkipMission()
    {
        // Unlike retry and give-up, skip makes no ad call.
        uiMFailed.SkipMission();
    }
}
