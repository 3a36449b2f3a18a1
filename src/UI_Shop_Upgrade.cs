/*
 * Upgrade window for one gun: it shows current and next-level stats, the gold or gem price and the
 * gun parts required, and performs the upgrade. Show records the weapon ID and sprite index,
 * pushes an Escape listener and calls UpdateState. UpdateState fills every label and caches
 * priceType, priceCost, needDropGoodType and needDropGoodNum. ClickedUprade checks those cached
 * values against GameDataSave, deducts currency and parts, and calls UpgradeGun, which raises the
 * level and refreshes both this window and the shop's pentagon. At level 10, SetMaxLevelUI
 * replaces the next-level values and hides the cost widgets.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Parallel tables indexed by a gun's current gun_level: entry i gives the part type and count
/// needed to go from that level to the next.
/// </summary>
public class WeaponUpgradeNeed
{
    /// <summary>
    /// Each part tier covers three levels, and the last entry needs GunPart4. The ten entries cover
    /// indexes 0 to 9.
    /// </summary>
    public static DropGoodsType[] UpgradeNeedType =
    {
        DropGoodsType.GunPart1,
        DropGoodsType.GunPart1,
        DropGoodsType.GunPart1,
        DropGoodsType.GunPart2,
        DropGoodsType.GunPart2,
        DropGoodsType.GunPart2,
        DropGoodsType.GunPart3,
        DropGoodsType.GunPart3,
        DropGoodsType.GunPart3,
        DropGoodsType.GunPart4
    };

    /// <summary>
    /// Same length and order as UpgradeNeedType; for example, index 4 means 15 of GunPart2.
    /// </summary>
    public static int[] UpgradeNeedNum = 
    {
       5,
       15,
       25,
       5,
       15,
       25,
       5,
       15,
       25,
       5
    };
}

public class UI_Shop_Upgrade : MonoInstance<UI_Shop_Upgrade>, UIBase
{
    public UI_Shop uiShop;
    public UI_AnimationCtrl uiAnimationCtrl;
    public UIButton buttonUpgrade;
    public UIButton buttonBack;
    public UILabel labelGunName;
    public UISprite spriteGun;
    public UILabel labelCurLevel;

    //升级需要
    public UISprite spritePrice;
    public UILabel labelPrice;

    //升级需要部件
    public UISprite spriteNeedPart;
    public UILabel lNeedPartName;
    public UILabel labelNeedNum;
    public UILabel labelHaveNum;

    //升级之前
    public UILabel labelPowerBefore;
    public UILabel labelAmmoBefore;
    public UILabel labelRangeBefore;
    public UILabel labelFireRateBefore;
    public UILabel labelReloadBefore;

    //升级之后
    public UILabel labelPowerAfter;
    public UILabel labelAmmoAfter;
    public UILabel labelRangeAfter;
    public UILabel labelFireRateAfter;
    public UILabel labelReloadAfter;

    public GameObject MoneyObject;// power max将money隐藏
    public GameObject CostPart;//power max将升级别需要的隐藏
    /// <summary>
    /// Arrow sprites next to the after-values; SetMaxLevelUI hides each one.
    /// </summary>
    public List<GameObject> spriteUps = new List<GameObject>();

    /// <summary>
    /// UpdateState caches these from the next level's data, and ClickedUprade reads them. If
    /// neither price there is positive, both keep their previous values.
    /// </summary>
    private PriceType priceType = PriceType.Gold;
    private int priceCost = 0;

    //升级需要的部件
    private DropGoodsType needDropGoodType;
    /// <summary>
    /// Part type and count for the next upgrade, taken from WeaponUpgradeNeed by UpdateState.
    /// </summary>
    private int needDropGoodNum = 0;

    /// <summary>
    /// Set by EnableButtons and DisableButtons; Update reads it and returns early when it is false.
    /// </summary>
    private bool buttonEnable = true;
    /// <summary>
    /// Stays -1 until Show sets it.
    /// </summary>
    private int weaponID = -1;

    /// <summary>
    /// Index into MyString.UIShopWeaponName for the gun sprite, kept separately from weaponID.
    /// </summary>
    int uiIndex;

    // Use this for initialization
    void Start()
    {

        UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonUpgrade.gameObject).onClick = ButtonOnClicked;
    }

    // Update is called once per frame
    void Update()
    {
        if (!buttonEnable)
        {
            return;
        }
    }

    public void Show(int _ID, int _uiIndex)
    {
        weaponID = _ID;
        uiIndex = _uiIndex;

        gameObject.SetActiveRecursively(true);
        // Hide pops this same listener, so each Show should be matched by one Hide.
        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);

        // Labels and the cached price and part values are filled before the open animation starts.
        UpdateState();

        // AnimationOutFinished is handed to the animation controller as its finish callback; all
        // it does is deactivate the window.
        uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
    }

    public void Hide(bool enforce)
    {
        // With enforce, the window deactivates at once; otherwise uiAnimationCtrl plays the hide
        // animation. In both cases the Escape listener is popped.
        if (enforce)
        {
            AnimationOutFinished();
        }
		else
		{
        	uiAnimationCtrl.Hide(false);
		}

        UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
    }

    public void AnimationOutFinished()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonEnable = true;
        buttonBack.isEnabled = true;
        buttonUpgrade.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonEnable = false;
        buttonBack.isEnabled = false;
        buttonUpgrade.isEnabled = false;
    }

    /// <summary>
    /// Escape acts like Back only while the back button is active, so at max level or in other
    /// layouts that hide it, Escape does nothing here.
    /// </summary>
    public void KeyEscapeClicked()
    {
        if (buttonBack.gameObject.active)
        {
            ButtonOnClicked(buttonBack.gameObject);
        }
    }

    void ButtonOnClicked(GameObject button)
    {
        if (button == buttonBack.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1.0f);
            Hide(false);
        }
        else if (button == buttonUpgrade.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
            ClickedUprade();
        }
    }

    /// <summary>
    /// Checks run in order, currency first and then parts, and nothing is deducted unless both
    /// pass. If gold or gems fall short, the store opens for that currency and the method returns.
    /// If parts fall short, a hint is shown and the method returns. In both cases the money display
    /// is not refreshed.
    /// </summary>
    void ClickedUprade()
    {
        //金币与钻石功能
        switch (priceType)
        {
            case PriceType.Gem:
                // Example: with priceCost 300 and 250 gems, the gem store opens; 300 gems or more
                // lets the flow continue.
                if (GameDataSave.Gem < priceCost)
                {
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gem, UIWindows.Shop));
                    return;
                }
                break;
            case PriceType.Gold:
                if (GameDataSave.Gold < priceCost)
                {
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gold, UIWindows.Shop));
                    return;
                }
                break;
        }

        //部件个数功能
        switch (needDropGoodType)
        {
            case DropGoodsType.GunPart1:
                // The part check uses strict greater-than, so owning exactly the needed count is
                // enough: needing 15 with 15 owned proceeds and leaves 0.
                if (needDropGoodNum > GameDataSave.GunPart1)
                {
                    UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni("你没有足够的配件！");
                    return;
                }
                else
                {
                    // Currency is deducted by adding a negative amount. The four part cases repeat
                    // this block, differing only in which GameDataSave counter they read and
                    // reduce.
                    switch (priceType)
                    {
                        case PriceType.Gem:
                            GameDataSave.AddGem(-priceCost);
                            break;
                        case PriceType.Gold:
                            GameDataSave.AddGold(-priceCost);
                            break;
                    }

                    GameDataSave.GunPart1 -= needDropGoodNum;
                    // Runs after both deductions, so the UpdateState call inside it shows the
                    // reduced part count.
                    UpgradeGun();
                }
                break;
            case DropGoodsType.GunPart2:
                if (needDropGoodNum > GameDataSave.GunPart2)
                {
                    UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni("你没有足够的配件！");
                    return;
                }
                else
                {
                    switch (priceType)
                    {
                        case PriceType.Gem:
                            GameDataSave.AddGem(-priceCost);
                            break;
                        case PriceType.Gold:
                            GameDataSave.AddGold(-priceCost);
                            break;
                    }

                    GameDataSave.GunPart2 -= needDropGoodNum;
                    UpgradeGun();
                }
                break;
            case DropGoodsType.GunPart3:
                if (needDropGoodNum > GameDataSave.GunPart3)
                {
                    UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni("你没有足够的配件！");
                    return;
                }
                else
                {
                    switch (priceType)
                    {
                        case PriceType.Gem:
                            GameDataSave.AddGem(-priceCost);
                            break;
                        case PriceType.Gold:
                            GameDataSave.AddGold(-priceCost);
                            break;
                    }

                    GameDataSave.GunPart3 -= needDropGoodNum;
                    UpgradeGun();
                }
                break;
            case DropGoodsType.GunPart4:
                if (needDropGoodNum > GameDataSave.GunPart4)
                {
                    UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni("你没有足够的配件！");
                    return;
                }
                else
                {
                    switch (priceType)
                    {
                        case PriceType.Gem:
                            GameDataSave.AddGem(-priceCost);
                            break;
                        case PriceType.Gold:
                            GameDataSave.AddGold(-priceCost);
                            break;
                    }

                    GameDataSave.GunPart4 -= needDropGoodNum;
                    UpgradeGun();
                }
                break;
        }

        // Reached after a successful upgrade, or when needDropGoodType matches none of the four
        // cases.
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
    }

    /// <summary>
    /// Called only after payment. It plays the level-up effect and sound, increments currentLevel
    /// on the realtime record from GunLoader, refreshes this window and the shop pentagon, then
    /// passes the new level to AndroidUnityInteract.FlurryTouched.
    /// </summary>
    void UpgradeGun()
    {
        uiShop.uiWeaponLevelUp.Show();
        AudioController.GetInstance().PlaySound(AudioName.ui_upgrade, 1.0f);

        GunOriData gunOriData = GunLoader.GetGunOriData(weaponID);
        GunRealtimeData gunRealData = GunLoader.GetGunRealtimeData(weaponID);

        gunRealData.currentLevel++;

        // Recomputes the labels and the cached cost for the following level; at level 10 it
        // switches to the max-level layout instead.
        UpdateState();
        // The pentagon uses its own stored gun ID, so it redraws the gun it last showed.
        uiShop.uiPentagon.UpdatePentagon();
        AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.gun_upgrade, gunRealData.currentLevel);
    }

    /// <summary>
    /// Every call re-reads GunLoader, so it reflects level changes made elsewhere. The level label
    /// shows currentLevel + 1; for example, currentLevel 2 displays 3.
    /// </summary>
    void UpdateState()
    {
        GunOriData gunOriData = GunLoader.GetGunOriData(weaponID);
        GunRealtimeData gunRealData = GunLoader.GetGunRealtimeData(weaponID);

        //标题(枪名称)
        labelGunName.text = gunOriData.name;


        //枪
		spriteGun.spriteName = MyString.UIShopWeaponName[uiIndex];
        spriteGun.MakePixelPerfect();

        //需要等级
        labelCurLevel.text = ((gunRealData.currentLevel + 1).ToString()) + "级";

        // From level 10 on there is no next level, so SetMaxLevelUI fills the panel and the cached
        // price and part values are left untouched.
        if (gunRealData.currentLevel >= 10)
        {
            SetMaxLevelUI(weaponID);
            return;
        }

        // Before-values use the owned level data at the current level; after-values ask for
        // currentLevel + 1, for example levels 3 and 4.
        GunOriData gunOriDataBefore =
            GunLoader.GetOwnedGunLevelData(weaponID);

        GunOriData gunOriDataBack =
            GunLoader.GetOwnedGunLevelData(weaponID, gunRealData.currentLevel + 1);


        //升级后
        labelPowerBefore.text = gunOriDataBefore.gun_atk.ToString();
        labelPowerAfter.text = gunOriDataBack.gun_atk.ToString();

        labelAmmoBefore.text = gunOriDataBefore.bullet_num.ToString();
        labelAmmoAfter.text = gunOriDataBack.bullet_num.ToString();

        labelRangeBefore.text = gunOriDataBefore.gun_range.ToString();
        labelRangeAfter.text = gunOriDataBack.gun_range.ToString();

        labelFireRateBefore.text = gunOriDataBefore.shoot_time.ToString();
        labelFireRateAfter.text = gunOriDataBack.shoot_time.ToString();


        // Displayed reload is the animation base time for the gun's hand type multiplied by the
        // data's reload_time, shown with two decimals: 1.5 times 0.8 gives "1.20". Gun types
        // outside these cases leave both reload labels unchanged.
        switch (gunOriData.gun_type)
        {
            case (int)ShopGunType.Right:
                labelReloadBefore.text = (AnimationCtrl.rightHandReloadTime * gunOriDataBefore.reload_time).ToString("#0.00");
                labelReloadAfter.text = (AnimationCtrl.rightHandReloadTime * gunOriDataBack.reload_time).ToString("#0.00");
                break;
            case (int)ShopGunType.BothHand:
                labelReloadBefore.text = (AnimationCtrl.bothHandReloadTime * gunOriDataBefore.reload_time).ToString("#0.00");
                labelReloadAfter.text = (AnimationCtrl.bothHandReloadTime * gunOriDataBack.reload_time).ToString("#0.00");
                break;
            case (int)ShopGunType.GetUp:
            case (int)ShopGunType.Pump:
                labelReloadBefore.text = (AnimationCtrl.longGunReloadTime * gunOriDataBefore.reload_time).ToString("#0.00");
                labelReloadAfter.text = (AnimationCtrl.longGunReloadTime * gunOriDataBack.reload_time).ToString("#0.00");
                break;
        }


        //价格
        if (gunOriDataBack.price_gem > 0)
        {
            // The gem price wins when both are positive; gold is used only when price_gem is zero
            // or less.
            priceType = PriceType.Gem;
            priceCost = gunOriDataBack.price_gem;
            spritePrice.spriteName = MyString.CommonGemName;
            labelPrice.text = gunOriDataBack.price_gem.ToString();
        }
        else if(gunOriDataBack.price_gold > 0)
        {
            priceType = PriceType.Gold;
            priceCost = gunOriDataBack.price_gold;
            spritePrice.spriteName = MyString.CommonGoldName;
            labelPrice.text = gunOriDataBack.price_gold.ToString();
        }

        //需要部件
        needDropGoodType = WeaponUpgradeNeed.UpgradeNeedType[gunOriDataBefore.gun_level];
        // The index comes from gunOriDataBefore.gun_level, not currentLevel, so the tables follow
        // the data's own level numbering and need it to stay within 0 to 9.
        needDropGoodNum = WeaponUpgradeNeed.UpgradeNeedNum[gunOriDataBefore.gun_level];

        // Each case sets the part sprite from DropGunTypeName by tier and the part name from
        // GoodsLoader, left blank if it returns null. It also sets the required count and the
        // matching owned counter.
        switch (needDropGoodType)
        {
            case DropGoodsType.GunPart1:
                spriteNeedPart.spriteName = MyString.DropGunTypeName[0];

                GoodsOriData goodsOriDataBack = 
                    GoodsLoader.GetGoodsOriData(needDropGoodType);

                if (goodsOriDataBack != null)
                {
                    lNeedPartName.text = goodsOriDataBack.name;
                }
                else
                {
                    lNeedPartName.text = string.Empty;
                }


                labelNeedNum.text = needDropGoodNum.ToString();
                labelHaveNum.text = GameDataSave.GunPart1.ToString();
                break;

            case DropGoodsType.GunPart2:
                spriteNeedPart.spriteName = MyString.DropGunTypeName[1];

                GoodsOriData goodsOriDataBack1 =
                    GoodsLoader.GetGoodsOriData(needDropGoodType);

                if (goodsOriDataBack1 != null)
                {
                    lNeedPartName.text = goodsOriDataBack1.name;
                }
                else
                {
                    lNeedPartName.text = string.Empty;
                }


                labelNeedNum.text = needDropGoodNum.ToString();
                labelHaveNum.text = GameDataSave.GunPart2.ToString();
                break;

            case DropGoodsType.GunPart3:
                spriteNeedPart.spriteName = MyString.DropGunTypeName[2];

                GoodsOriData goodsOriDataBack2 =
                    GoodsLoader.GetGoodsOriData(needDropGoodType);

                if (goodsOriDataBack2 != null)
                {
                    lNeedPartName.text = goodsOriDataBack2.name;
                }
                else
                {
                    lNeedPartName.text = string.Empty;
                }


                labelNeedNum.text = needDropGoodNum.ToString();
                labelHaveNum.text = GameDataSave.GunPart3.ToString();
                break;

            case DropGoodsType.GunPart4:
                spriteNeedPart.spriteName = MyString.DropGunTypeName[3];

                GoodsOriData goodsOriDataBack3 =
                    GoodsLoader.GetGoodsOriData(needDropGoodType);

                if (goodsOriDataBack3 != null)
                {
                    lNeedPartName.text = goodsOriDataBack3.name;
                }
                else
                {
                    lNeedPartName.text = string.Empty;
                }

                labelNeedNum.text = needDropGoodNum.ToString();
                labelHaveNum.text = GameDataSave.GunPart4.ToString();
                break;
        }



    }

    /// <summary>
    /// Max-level layout: hides the upgrade button, the money and cost widgets and every up arrow.
    /// It shows the current stats as before-values and a fixed max text as every after-value. Show
    /// reactivates the whole window recursively, and UpdateState then calls this again while the
    /// gun is at max level.
    /// </summary>
    private void SetMaxLevelUI(int ID)
    {
        buttonUpgrade.gameObject.SetActiveRecursively(false);

        MoneyObject.SetActiveRecursively(false);
        CostPart.SetActiveRecursively(false);
        spritePrice.gameObject.SetActiveRecursively(false);
        labelPrice.gameObject.SetActiveRecursively(false);
        foreach (GameObject spriteup in spriteUps)
        {
            spriteup.SetActiveRecursively(false);
        }

        GunOriData gunOriDataMax = GunLoader.GetOwnedGunLevelData(ID);
        labelPowerBefore.text = gunOriDataMax.gun_atk.ToString();
        labelPowerAfter.text = "最大";

        labelAmmoBefore.text = gunOriDataMax.bullet_num.ToString();
        labelAmmoAfter.text = "最大";

        labelRangeBefore.text = gunOriDataMax.gun_range.ToString();
        labelRangeAfter.text = "最大";

        labelFireRateBefore.text = gunOriDataMax.shoot_time.ToString();
        labelFireRateAfter.text = "最大";


        // Same reload formula as UpdateState, applied only to the before label.
        switch (gunOriDataMax.gun_type)
        {
            case (int)ShopGunType.Right:
                labelReloadBefore.text = (AnimationCtrl.rightHandReloadTime * gunOriDataMax.reload_time).ToString("#0.00");
                break;
            case (int)ShopGunType.BothHand:
                labelReloadBefore.text = (AnimationCtrl.bothHandReloadTime * gunOriDataMax.reload_time).ToString("#0.00");
                break;
            case (int)ShopGunType.GetUp:
            case (int)ShopGunType.Pump:
                labelReloadBefore.text = (AnimationCtrl.longGunReloadTime * gunOriDataMax.reload_time).ToString("#0.00");
                break;
        }

        labelReloadAfter.text = "最大";
    }

}
