/*
 * Shows the VIP level, progress toward the next level and a daily gift button. Show hides the
 * video icon, records the local day as the last display day, pauses time, refreshes the level data
 * and registers an Escape handler. Hide undoes the time, icon and Escape changes and plays the
 * hide animation. AnimationOutFinished is passed as the animation callback and deactivates the
 * object. The gift opens only when server time is ready, no gift was taken on the current server
 * day, and the level has a reward.
 */
using UnityEngine;

public class UI_VipWindow : MonoInstance<UI_VipWindow>, UIBase
{
    public UI_AnimationCtrl uiAnimationCtrl;

    public UI_Shop_VipGet uiShopVipGet;

    public UIButton buttonBack;
    public UIButton btGift;

    public UILabel lCurLevel;
    public UILabel lCurLevelDescribe;
    public GameObject objectNextLevel;
    public GameObject objectNextLevelDescribe;
    public UILabel lNextLevel;
    public UILabel lNextLevelDescribe;

    public GameObject objectProgress;
    public UISprite sProgress;
    public UILabel lProgress;

    public TweenPosition giftTweenPosition;
    public TweenRotation giftTweenRotation;
    public UISprite sBtGift;

    /// <summary>
    /// Cached by UpdateState and passed to the gift window.
    /// </summary>
    private int curVipLevel = 0;

    /// <summary>
    /// Written only by SetCanRewardGift, which also sets the button's look.
    /// </summary>
    private bool CanRewardGift = false;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(btGift.gameObject).onClick = ButtonOnClicked;
    }

    public void Show(object param)
    {
        Adunion4Unity.Instance.HiddenVideoIcon();
        
        this.gameObject.SetActiveRecursively(true);
        GameDataSave.LastShowVipDayTime = MathfVec.GetNativeDayTime();
        GameCtrl.SetTimeScale(0f);
        uiShopVipGet.Hide(true);

        EnableButtons();
        UpdateState();

        // Hide pops this same delegate, so each Show must be paired with a Hide.
        UI_Manage.GetInstance().PushInputEscapeLisener(this.KeyEscapeClicked);
        uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
    }

    public void Hide(object param)
    {
        if (Adunion4Unity.needVideoIcon)
        {
            Adunion4Unity.Instance.ShowVideoIcon();
        }
        GameCtrl.RecoverTimeScale();
        uiAnimationCtrl.Hide(false);
        UI_Manage.GetInstance().PopInputEscapeLisener(this.KeyEscapeClicked);
    }

    public void AnimationOutFinished()
    {
        this.gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonBack.isEnabled = true;
        btGift.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonBack.isEnabled = false;
        btGift.isEnabled = false;
    }

    public void KeyEscapeClicked()
    {
        // Escape acts like Back only while that button's object is active.
        if (buttonBack.gameObject.active)
        {
            ButtonOnClicked(buttonBack.gameObject);
        }
    }

    private void ButtonOnClicked(GameObject button)
    {
        if (button == buttonBack.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
            Hide(null);
        }
        else if (button == btGift.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
            if (!CanRewardGift)
            {
                // When the gift is locked and server time is not ready, this asks the Android side
                // to resync and shows the network hint; when the gift is locked but time is ready,
                // the press does nothing.
                if(!MathfVec.ServeTimeReady())
                {
                    AndroidUnityInteract.ResetServeTime();
                    UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.NeedNetwork, 2.5f);
                }
                return;
            }
            uiShopVipGet.Show(curVipLevel);
        }
    }

    public void UpdateState()
    {
        // Player stats and the shop's VIP defence are refreshed only when a GameCtrl exists; the
        // level display below runs either way.
        if (GameCtrl.GetInstance() != null)
        {
            GameCtrl.GetInstance().UpdatePlayerProperty();
            UI_Manage.GetInstance().uiShopCreator.UpdateVipDefence();
        }

        curVipLevel = VipDailyBonusLoader.GetVipLevel();

        // At max level the bar is full, the next-level parts are hidden, and the progress label
        // shows fixed text instead of point counts.
        if (VipDailyBonusLoader.IsCurLevelIsMaxLevel(curVipLevel))
        {
            objectProgress.SetActiveRecursively(true);

            objectNextLevel.SetActiveRecursively(false);
            objectNextLevelDescribe.SetActiveRecursively(false);
            sProgress.fillAmount = 1f;
            lProgress.text = "满级";
            lCurLevel.text = curVipLevel.ToString();
            lCurLevelDescribe.text = VipDailyBonusLoader.GetCurLevelDescribe(curVipLevel);
        }
        else
        {
            objectProgress.SetActiveRecursively(true);

            objectNextLevel.SetActiveRecursively(true);
            objectNextLevelDescribe.SetActiveRecursively(true);
            lCurLevel.text = curVipLevel.ToString();
            lNextLevel.text = (curVipLevel + 1).ToString();

            int hasPoints = VipDailyBonusLoader.GetVipPoints();
            // The points needed are looked up for the next level, not the current one.
            int needPoints = VipDailyBonusLoader.GetCurLevelNeedPoints(curVipLevel + 1);
            // Casting to float avoids integer division: 30 of 120 points gives a 0.25 fill and the
            // label "30/120".
            sProgress.fillAmount = hasPoints / (float)needPoints;

            lProgress.text = hasPoints.ToString() + "/" + needPoints.ToString();
            lCurLevelDescribe.text = VipDailyBonusLoader.GetCurLevelDescribe(curVipLevel);
            lNextLevelDescribe.text = VipDailyBonusLoader.GetCurLevelDescribe(curVipLevel + 1);
        }

        UpdateGiftButton(curVipLevel);
    }

    private void UpdateGiftButton(int vipLevel)
    {
        // Without server time the gift stays locked, because the daily check needs the server day.
        if (!MathfVec.ServeTimeReady())
        {
            SetCanRewardGift(false);
            return;
        }

        //当天领取过礼品
        if (GameDataSave.VipRewardDay == MathfVec.GetServeDayTime())
        {
            // A gift taken on the current server day keeps the button locked until the server day
            // differs from the stored reward day.
            SetCanRewardGift(false);
            return;
        }

        if (VipDailyBonusLoader.HaveReward(vipLevel))
        {
            SetCanRewardGift(true);
        }
        else
        {
            SetCanRewardGift(false);
        }
    }

    private void SetCanRewardGift(bool canReward)
    {
        CanRewardGift = canReward;

        if (canReward)
        {
            btGift.normalSprite = "BT_giftBox1";
            sBtGift.spriteName = "BT_giftBox1";
            giftTweenPosition.enabled = true;
            giftTweenRotation.enabled = true;

            // Each unlock restarts both gift tweens from their beginning.
            giftTweenPosition.PlayForward();
            giftTweenPosition.ResetToBeginning();

            giftTweenRotation.PlayForward();
            giftTweenRotation.ResetToBeginning();
        }
        else
        {
            btGift.normalSprite = "BT_giftBox2";
            sBtGift.spriteName = "BT_giftBox2";
            // Locking swaps in the second sprite and disables both tweens so the box stops moving.
            giftTweenPosition.enabled = false;
            giftTweenRotation.enabled = false;
        }
    }
};
