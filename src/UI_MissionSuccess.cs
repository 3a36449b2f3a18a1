/*
 * Runs the mission-complete dialog: it finds which mission just finished, credits and displays its
 * rewards, counts stars and sets the time scale to 0 until the player leaves. Show reads the
 * current main or branch mission from GameDataSave and calls UpdateMission to fill the panel and
 * grant goods. It then calls CheckButtonShow to choose between the OK-only and OK-plus-replay
 * layouts and pushes an escape listener. missionType, missionID and isReplayMission carry state
 * from Show to the button handler. Hide undoes the pause and the listener, and the out-animation
 * callback finally deactivates the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_MissionSuccess : MonoInstance<UI_MissionSuccess>, UIBase
{
    public UI_AnimationCtrl uiAnimationCtrl;
    private UI_MissionRelate uiMissionRelate;

    public UIButton buttonOK;
    public UIButton buttonReplay;

    public UILabel lMissionName;

    public UIButton buttonOK2;
    public GameObject objectOkReplay;
    public GameObject objectOk;

    public GameObject ExtraDescibe1;
    public GameObject ExtraDescibe2;
    public UISprite spriteExtra1;
    public UISprite spriteExtra2;
    public UILabel labelExtra1;
    public UILabel labelExtra2;

    /// <summary>
    /// Slots are used by index. UpdateMission touches indexes 0 to 2 here and 0 to 1 in
    /// rewardExtraItem, so these lists need at least three and two entries.
    /// </summary>
    public List<UI_MissionRewardItem> rewardNormalItem = new List<UI_MissionRewardItem>();
    public List<UI_MissionRewardItem> rewardExtraItem = new List<UI_MissionRewardItem>();

    /// <summary>
    /// UpdateMission hides every star at or past the earned count. For example, 2 earned out of 3
    /// hides only stars[2].
    /// </summary>
    public List<GameObject> stars = new List<GameObject>();
    private MissionUnlockType missionType;
    private int missionID;
    /// <summary>
    /// Set by UpdateMission when the mission had already been finished before this clear.
    /// ButtonOnClicked reads it to keep the mission-scale hint from opening on a replay.
    /// </summary>
    private bool isReplayMission = false;

    public UI_MissionSuccess()
    { 
    }

    void Start()
    {
        // All three buttons share one handler, which tells them apart by the GameObject that sent
        // the click.
        UIEventListener.Get(buttonOK.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonOK2.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonReplay.gameObject).onClick = ButtonOnClicked;
    }

    public void Show(UI_MissionRelate uiParent)
    {
		//全屏界面播放延时处理
		AdVedioCallBack.Instance.ShowDelayFullScreen("17");

		//全屏界面在更新任务时添加
		if(Adunion4Unity.isFullScreen){
			// In full-screen ad mode, each cached screen icon is handed to HTTPTexture and
			// preIconPos is reset to -1 before the dialog is filled.
			List<Texture2D> list_icon = AdsIconLoader.Instance.GetCacheIconTextrue(AdUnionType.Screen);
			for (int i = 0; i < list_icon.Count; i++) {
				HTTPTexture.Instance.UpdateAd_icon(list_icon[i]);
			}
			AdsIconLoader.Instance.preIconPos = -1;

		}

        Adunion4Unity.Instance.HiddenVideoIcon();
        AdunionController.Instance.HiddenSmallPic();


        Debug.Log("+++ UI_MissionSuccess.Show()");

        uiMissionRelate = uiParent;
        this.gameObject.SetActiveRecursively(true);

        // Defaults to the main mission. If a branch mission is also received, the branch block
        // below runs second and overwrites both type and ID.
        missionType = MissionUnlockType.Main;
        missionID = GameDataSave.MissionMainID;

        // Each received flag logs its own start event with the current ID, so both may fire in one
        // Show.
        if (GameDataSave.ReceivedCurMissionMain)
        {
            //Flurry log
            AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.main_quest_start, missionID);
        }
        if (GameDataSave.ReceivedCurMissionBranch)
        {
            missionType = MissionUnlockType.Branch;
            missionID = GameDataSave.MissionBranchID;

            //Flurry log
            AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.side_quest_start, missionID);
        }
       

        // Rewards are evaluated and credited, and special goals checked, before
        // MissionCtrl.MissionSuccessClear runs further down.
        UpdateMission();
        EnableButtons();

        uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, AnimationInFinished, AnimationOutFinished);

        CheckButtonShow();
        MissionCtrl.GetInstance().MissionSuccessClear();
        // A time scale of 0 pauses gameplay while the dialog is up. Hide restores it with
        // RecoverTimeScale, and the escape listener pushed next is popped there as well.
        GameCtrl.SetTimeScale(0);
        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
        // Unless isBillingWhite is set, a store dialog opens with one fixed code for main missions
        // and another for branch missions. Both register the same purchase-success callback.
        if(!AssetsManager.isBillingWhite)
        {
            if(MissionUnlockType.Main == missionType)
            {
                Adunion4Unity.Instance.ShowStoreDialog(1003);
                AdPayCallback.Instance.SetCallback(BillingManager.instance.onPurcaseSuccess);
            }
            else if(MissionUnlockType.Branch == missionType)
            {
                Adunion4Unity.Instance.ShowStoreDialog(1004);
                AdPayCallback.Instance.SetCallback(BillingManager.instance.onPurcaseSuccess);
            }
        }
    }

    /// <summary>
    /// Looks up the mission's type list and stops at the first SmallGame entry. A match shows only
    /// the OK layout; otherwise the OK-plus-replay layout is shown. Any other mission type leaves
    /// hasSmallGame false, which also gives the replay layout.
    /// </summary>
    private void CheckButtonShow()
    {
        bool hasSmallGame = false;
        switch (missionType)
        {
            case MissionUnlockType.Main:
                MissionMainOriData missionMainOriData = MissionMainLoader.GetMissionOriData(missionID);
                for (int i = 0; i < missionMainOriData.missionTypes.Count; i++)
                {
                    if (missionMainOriData.missionTypes[i] == MissionType.SmallGame)
                    {
                        hasSmallGame = true;
                        break;
                    }
                }
                break;

            case MissionUnlockType.Branch:
                MissionBranchOriData missionBranchOriData = MissionBranchLoader.GetMissionBranchOriData(missionID);
                for (int i = 0; i < missionBranchOriData.missionTypes.Count; i++)
                {
                    if (missionBranchOriData.missionTypes[i] == MissionType.SmallGame)
                    {
                        hasSmallGame = true;
                        break;
                    }
                }
                break;

            default:
                break;
        }

        if (hasSmallGame)
        {
            objectOk.SetActiveRecursively(true);
            objectOkReplay.SetActiveRecursively(false);
        }
        else
        {
            objectOk.SetActiveRecursively(false);
            objectOkReplay.SetActiveRecursively(true);
        }
    }

    public void Hide()
    {
        // Brings back the second video icon when flagged. Buttons are then disabled so clicks
        // during the out-animation have no effect.
        if (Adunion4Unity.needVideoIcon2 == true)
        {
            Adunion4Unity.Instance.ShowVideoIcon2();
        }

        DisableButtons();

        GameCtrl.RecoverTimeScale();
        UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
        // Plays the out-animation; the object is switched off later in AnimationOutFinished, the
        // callback registered in Show.
        uiAnimationCtrl.Hide(false);
    }

    /// <summary>
    /// Runs when the in-animation ends. It clears the failure counter kept on UI_MissionFailed and
    /// shows the small full-screen view if allowed.
    /// </summary>
    public void AnimationInFinished()
    {
        UI_MissionFailed.MissionFailedTimesForAds = 0;
        if (AndroidUnityInteract.CanShowFullScreen())
        {
            AndroidUnityInteract.showFullScreenSmall();
        }
    }

    public void AnimationOutFinished()
    {
        this.gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonOK.isEnabled = true;
        buttonOK2.isEnabled = true;
        buttonReplay.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonOK.isEnabled = false;
        buttonOK2.isEnabled = false;
        buttonReplay.isEnabled = false;
    }

    /// <summary>
    /// Escape only hides the small full-screen view when it is showing; it never closes this
    /// dialog.
    /// </summary>
    public void KeyEscapeClicked()
    {
        if (AndroidUnityInteract.isFullScreenSmallShowing())
        {
            AndroidUnityInteract.hideFullScreenSmall();
        }
    }

    private void ButtonOnClicked(GameObject button)
    {
        if (button == buttonOK.gameObject || button == buttonOK2.gameObject)
        {
            // 没有播放过mission提示
            if (!GameDataSave.HasPlayedMissionScale)
            {
                // The hint opens only on a first-time clear of main mission 0. The played flag is
                // set whatever happens, so the first OK click on any other mission uses it up
                // without showing it.
                if (!isReplayMission && missionType == MissionUnlockType.Main && 0 == missionID)
                {
                    UI_Manage.GetInstance().uiPlayingUICreator.OpenButtonMissionScale();
                }
                GameDataSave.HasPlayedMissionScale = true;
            }

            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1);
            // The next mission is set up before Hide restores the time scale.
            MissionCtrl.GetInstance().InitNextMission();
            Hide();
        }
        else if (button = buttonReplay.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1);
            // Replays with the type and ID captured in Show, not those of whatever mission comes
            // next.
            MissionCtrl.GetInstance().ReplayMission(missionType, missionID);
            Hide();
        }
    }

    /// <summary>
    /// Sets the title, picks the normal reward list, evaluates both special goals, then shows and
    /// credits every reward. win_star_num starts at 1 for the win and gains one for each special
    /// goal counted as finished, so it ranges from 1 to 3.
    /// </summary>
    private void UpdateMission()
    {
        AudioController.GetInstance().PlaySound(AudioName.win, 1);
        int win_star_num = 1; //完成任务赢了，至少有一颗星

        if (missionType == MissionUnlockType.Main)
        {
            lMissionName.text = MissionString.MissionMainTitle[missionID];
            //Flurry log
            AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.main_quest_win, missionID);
        }
        else
        {
            lMissionName.text = MissionString.MissionBranchTitle[missionID];
            //Flurry log
            AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.side_quest_win, missionID);
        }

        // Capacities match the slots: up to three normal rewards and two special ones.
        List<int> rewardGoodsID = new List<int>(3);
        List<int> rewardGoodsNum = new List<int>(3);
        List<int> specialGoodsID = new List<int>(2);
        List<int> specialGoodsNum = new List<int>(2);

        switch (missionType)
        {
            case MissionUnlockType.Main:
                #region main
                MissionMainOriData missionMainOriData = MissionMainLoader.GetMissionOriData(missionID);
                MissionMainRealData missionMainRealData = MissionMainLoader.GetMissionMainRealData(missionID);
                // An already finished mission pays the replay rewards, at most two, instead of the
                // first-clear rewards, at most three. Any ID of 0 or less is skipped, so
                // reward_ID2 = 0 with the others set yields two rewards in slots 0 and 1.
                if (missionMainRealData.hasFinished)
                {
                    isReplayMission = true;
                    if (missionMainOriData.replay_ID1 > 0)
                    {
                        rewardGoodsID.Add(missionMainOriData.replay_ID1);
                        rewardGoodsNum.Add(missionMainOriData.replay_num1);
                    }

                    if (missionMainOriData.replay_ID2 > 0)
                    {
                        rewardGoodsID.Add(missionMainOriData.replay_ID2);
                        rewardGoodsNum.Add(missionMainOriData.replay_num2);
                    }
                }
                else
                {
                    if (missionMainOriData.reward_ID1 > 0)
                    {
                        rewardGoodsID.Add(missionMainOriData.reward_ID1);
                        rewardGoodsNum.Add(missionMainOriData.reward_num1);
                    }

                    if (missionMainOriData.reward_ID2 > 0)
                    {
                        rewardGoodsID.Add(missionMainOriData.reward_ID2);
                        rewardGoodsNum.Add(missionMainOriData.reward_num2);
                    }

                    if (missionMainOriData.reward_ID3 > 0)
                    {
                        rewardGoodsID.Add(missionMainOriData.reward_ID3);
                        rewardGoodsNum.Add(missionMainOriData.reward_num3);
                    }
                }

                // A special goal pays out only the first time it is met, because
                // hasFinishedSpecial1 is then set on the mission's real data and later clears skip
                // the check. A mission with no special goal hides the description and counts the
                // star as earned.
                if (missionMainOriData.specialMission01 != SpecialMissionType.None)
                {
                    if (!missionMainRealData.hasFinishedSpecial1)
                    {
                        if (MissionCtrl.GetInstance().CheckSpecialFinished(missionMainOriData.specialMission01, missionMainOriData.special_01_para, false))
                        {
                            specialGoodsID.Add(missionMainOriData.special_ID1);
                            specialGoodsNum.Add(missionMainOriData.special_num1);

                            missionMainRealData.hasFinishedSpecial1 = true;
                        }
                        else
                        {
                            // An unmet goal shows the not-achieved sprite and adds no star;
                            // nothing is recorded, so a later clear checks it again.
                            spriteExtra1.spriteName = MyString.SpecMisNoHaveUIname;
                        }
                    }
                }
                else
                {
                    ExtraDescibe1.SetActiveRecursively(false);
                    missionMainRealData.hasFinishedSpecial1 = true;
                }

                // Traced example: special goal 1 met and goal 2 absent moves win_star_num from 1
                // to 2 here and to 3 at the second check.
                if (missionMainRealData.hasFinishedSpecial1)
                {
                    win_star_num++;
                    spriteExtra1.spriteName = MyString.SpecMisFinishedUIname;
                }

                if (missionMainOriData.specialMission02 != SpecialMissionType.None)
                {
                    if (!missionMainRealData.hasFinishedSpecial2)
                    {
                        if (MissionCtrl.GetInstance().CheckSpecialFinished(missionMainOriData.specialMission02, missionMainOriData.special_02_para, false))
                        {
                            specialGoodsID.Add(missionMainOriData.special_ID2);
                            specialGoodsNum.Add(missionMainOriData.special_num2);

                            missionMainRealData.hasFinishedSpecial2 = true;
                        }
                        else
                        {
                            spriteExtra2.spriteName = MyString.SpecMisNoHaveUIname;
                        }
                    }
                }
                else
                {
                    ExtraDescibe2.SetActiveRecursively(false);
                    missionMainRealData.hasFinishedSpecial2 = true;
                }

                if (missionMainRealData.hasFinishedSpecial2)
                {
                    win_star_num++;
                    spriteExtra2.spriteName = MyString.SpecMisFinishedUIname;
                }

                // Both descriptions are written even when their rows were hidden above; the arrays
                // are indexed directly by missionID.
                labelExtra1.text = MissionString.SpecialMissionMainDescibe1[missionID];
                labelExtra2.text = MissionString.SpecialMissionMainDescibe2[missionID];
                #endregion
                break;

            case MissionUnlockType.Branch:
                #region branch
                MissionBranchOriData missionBranchOriData = MissionBranchLoader.GetMissionBranchOriData(missionID);
                MissionBranchRealData missionBranchRealData = MissionBranchLoader.GetMissionBranchRealData(missionID);
                if (missionBranchRealData.hasFinished)
                {
                    isReplayMission = true;
                    if (missionBranchOriData.replay_ID1 > 0)
                    {
                        rewardGoodsID.Add(missionBranchOriData.replay_ID1);
                        rewardGoodsNum.Add(missionBranchOriData.replay_num1);
                    }

                    if (missionBranchOriData.replay_ID2 > 0)
                    {
                        rewardGoodsID.Add(missionBranchOriData.replay_ID2);
                        rewardGoodsNum.Add(missionBranchOriData.replay_num2);
                    }
                }
                else
                {
                    if (missionBranchOriData.reward_ID1 > 0)
                    {
                        rewardGoodsID.Add(missionBranchOriData.reward_ID1);
                        rewardGoodsNum.Add(missionBranchOriData.reward_num1);
                    }

                    if (missionBranchOriData.reward_ID2 > 0)
                    {
                        rewardGoodsID.Add(missionBranchOriData.reward_ID2);
                        rewardGoodsNum.Add(missionBranchOriData.reward_num2);
                    }

                    if (missionBranchOriData.reward_ID3 > 0)
                    {
                        rewardGoodsID.Add(missionBranchOriData.reward_ID3);
                        rewardGoodsNum.Add(missionBranchOriData.reward_num3);
                    }
                }
                // Branch missions follow the same special-goal rules as main ones, written here as
                // a switch on the goal type.
                switch (missionBranchOriData.specialMission01)
                {
                    case SpecialMissionType.None:
                        ExtraDescibe1.SetActiveRecursively(false);
                        missionBranchRealData.hasFinishedSpecial1 = true;
                        break;

                    default:
                        if (!missionBranchRealData.hasFinishedSpecial1)
                        {
                            if (MissionCtrl.GetInstance().CheckSpecialFinished(missionBranchOriData.specialMission01, missionBranchOriData.special_01_para, false))
                            {
                                specialGoodsID.Add(missionBranchOriData.special_ID1);
                                specialGoodsNum.Add(missionBranchOriData.special_num1);

                                missionBranchRealData.hasFinishedSpecial1 = true;
                            }
                            else
                            {
                                spriteExtra1.spriteName = MyString.SpecMisNoHaveUIname;
                            }
                        }
                        break;
                };

                if (missionBranchRealData.hasFinishedSpecial1)
                {
                    win_star_num++;
                    spriteExtra1.spriteName = MyString.SpecMisFinishedUIname;
                }

                switch (missionBranchOriData.specialMission02)
                {
                    case SpecialMissionType.None:
                        ExtraDescibe2.SetActiveRecursively(false);
                        missionBranchRealData.hasFinishedSpecial2 = true;
                        break;

                    default:
                        if (!missionBranchRealData.hasFinishedSpecial2)
                        {
                            if (MissionCtrl.GetInstance().CheckSpecialFinished(missionBranchOriData.specialMission02, missionBranchOriData.special_02_para, false))
                            {
                                specialGoodsID.Add(missionBranchOriData.special_ID2);
                                specialGoodsNum.Add(missionBranchOriData.special_num2);

                                missionBranchRealData.hasFinishedSpecial2 = true;
                            }
                            else
                            {
                                spriteExtra2.spriteName = MyString.SpecMisNoHaveUIname;
                            }
                        }
                        break;
                };

                if (missionBranchRealData.hasFinishedSpecial2)
                {
                    win_star_num++;
                    spriteExtra2.spriteName = MyString.SpecMisFinishedUIname;
                }

                labelExtra1.text = MissionString.SpecialMissionBranchDescibe1[missionID];
                labelExtra2.text = MissionString.SpecialMissionBranchDescibe2[missionID];
                #endregion
                break;
        }

        for (int i = 0; i < rewardGoodsID.Count; i++)
        {
            // Gold is raised by the player's GetMoreGold fraction, truncated to int. For example,
            // 100 gold at 0.25 gives 100 + 25 = 125, while a fraction of 0 or less leaves it
            // unchanged. The raised amount is both displayed and credited.
            DropGoodsType goodsType = GoodsLoader.GetGoodsOriData(rewardGoodsID[i]).dropGoodsType;

            // With no GameCtrl instance, gold is shown and credited without the raise.
            if (goodsType == DropGoodsType.Gold && GameCtrl.GetInstance() != null)
            {
                float percent = GameCtrl.GetInstance().m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.GetMoreGold;
                if (percent > float.Epsilon)
                {
                    rewardGoodsNum[i] += (int)(percent * rewardGoodsNum[i]);
                }
            }

            rewardNormalItem[i].Show(goodsType, rewardGoodsNum[i]);
            MissionCtrl.AddPlayerGoods(goodsType, rewardGoodsNum[i]);
        }

        // Hides the unused normal slots; two rewards hide only slot 2, and none hides all three.
        for (int i = rewardGoodsID.Count; i < 3; i++)
        {
            rewardNormalItem[i].Hide();
        }

        // Special rewards get the same gold raise and are both shown and credited. Unused extra
        // slots are hidden afterwards.
        for (int i = 0; i < specialGoodsID.Count; i++)
        {
            DropGoodsType goodsType = GoodsLoader.GetGoodsOriData(specialGoodsID[i]).dropGoodsType;

            if (goodsType == DropGoodsType.Gold && GameCtrl.GetInstance() != null)
            {
                float percent = GameCtrl.GetInstance().m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.GetMoreGold;
                if (percent > float.Epsilon)
                {
                    specialGoodsNum[i] += (int)(percent * specialGoodsNum[i]);
                }
            }

            rewardExtraItem[i].Show(goodsType, specialGoodsNum[i]);
            MissionCtrl.AddPlayerGoods(goodsType, specialGoodsNum[i]);
        }

        for (int i = specialGoodsID.Count; i < 2; i++)
        {
            rewardExtraItem[i].Hide();
        }

        // With three stars and one earned, stars[1] and stars[2] are hidden. Stars below the
        // earned count keep whatever state they already had.
        for (int i = win_star_num; i < stars.Count; i++)
        {
            stars[i].SetActiveRecursively(false);
        }
    }
}
