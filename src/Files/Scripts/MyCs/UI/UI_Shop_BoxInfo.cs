/*
 * Shows the four possible rewards of one treasure box, one per rarity slot, and a countdown until
 * the box refreshes by itself. UpdateState picks the box type's block of four drop rows and the
 * realtime index chosen for each rarity, then fills each slot through SetItemSpriteLabel.
 * UpdateRefresh, run every 0.2 seconds from Update, formats the remaining time and prices an early
 * refresh at two per started hour. A paid refresh or a completed reward video calls RefreshBox and
 * redraws the panel. The refresh area is hidden and the countdown frozen until server time is
 * ready.
 */
using System;
using TeamUtility.IO;
using UnityEngine;

public class UI_Shop_BoxInfo : MonoBehaviour
{
    public UI_Shop_BoxHelp uiHelp;

    public UIAtlas AtlasRgba1;
    public UIAtlas AtlasRgba2;
    public GameObject objectRefresh;
    public UIButton buttonRefresh;//刷新按钮
    public UIButton buttonHelp;//说明按钮
    public UILabel lRefreshTime;//定时刷新的时间Label
    public UISprite sRefreshCost;//刷新一次所需的花费
    public UILabel lRefreshCost;//刷新一次所需的花费Label

    public GameObject allItems;//存宝箱中物品的所有
    public GameObject objectItems1;
    public UISprite sItem1;//一件物品的图标
    public UILabel lItem1;//一件物品的数量
    public UISprite sOwned1;

    public GameObject objectItems2;
    public UISprite sItem2;//一件物品的图标
    public UILabel lItem2;//一件物品的数量
    public UISprite sOwned2;

    public GameObject objectItems3;
    public UISprite sItem3;//一件物品的图标
    public UILabel lItem3;//一件物品的数量
    public UISprite sOwned3;

    public GameObject objectItems4;
    public UISprite sItem4;//一件物品的图标
    public UILabel lItem4;//一件物品的数量
    public UISprite sOwned4;

    /// <summary>
    /// Currency charged for an early refresh.
    /// </summary>
    PriceType priceType;
    /// <summary>
    /// Cost of an early refresh, recomputed by UpdateRefresh on each tick.
    /// </summary>
    int priceInt;
    /// <summary>
    /// Box being shown; UpdateRefresh, the click handler and VideoCallBack read it.
    /// </summary>
    int boxID;

    /// <summary>
    /// Set in Awake to the instance that last woke.
    /// </summary>
    public static UI_Shop_BoxInfo instance;

    /// <summary>
    /// Paces UpdateRefresh; Show sets a 0.2 second period.
    /// </summary>
    private FlexibleRealTimeRegulator m_tTimeRegulator = new FlexibleRealTimeRegulator();

    void Update()
    {
        if (m_tTimeRegulator.IsTimeEnd())
        {
            m_tTimeRegulator.ReEnableRegulator();
            UpdateRefresh();
        }
    }
    void Start ()
    {
        UIEventListener.Get(buttonRefresh.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonHelp.gameObject).onClick = ButtonOnClicked;
    }

    public void Show(int _BoxID)
    {
        // Requests the video icon and routes a finished video to VideoCallBack, which refreshes
        // this box at no cost.
        Adunion4Unity.needVideoIcon = true;
        AdVedioCallBack.Instance.SetCallback(VideoCallBack);
        Adunion4Unity.Instance.ShowVideoIcon();
        Debug.Log("+++ UI_Shop_BoxInfo.Show()");
        boxID = _BoxID;

        gameObject.SetActiveRecursively(true);

        // The help popup is closed without animation in case it was left open.
        this.uiHelp.Hide(true);

        UpdateState(_BoxID);

        EnableButtons();

        this.m_tTimeRegulator.ResetPeriodTime(0.2f);

        // Help opens automatically on the first visit only; the flag is set right after.
        if (GameDataSave.HasShowBoxHelp == false)
        {
            ButtonOnClicked(this.buttonHelp.gameObject);
            GameDataSave.HasShowBoxHelp = true;
        }

        // Without server time the refresh area stays hidden, matching UpdateRefresh's early
        // return.
        if (MathfVec.ServeTimeReady() == false)
        {
            this.objectRefresh.SetActiveRecursively(false);        
        }

    }

    public void UpdateState(int BoxID)
    {
        boxID = BoxID;

        // Runs the loader's refresh check for this box before its realtime indices are read.
        BoxLoader.CheckShouldRefresh(BoxID);

        BoxRealtimeData BoxRealData = BoxLoader.GetBoxRealtimeData();

        BoxOriData BoxRealOriData = BoxLoader.GetBoxOriData(BoxID);

        // Each box type owns four consecutive drop rows starting at dropIDBegin (Wooden 0, Bronze
        // 4, Silver 8, Gold 12): +0 very rare, +1 rare, +2 uncommon, +3 common. An unknown type
        // leaves every value at 0, which reads the first item of the Wooden rows.
        int dropIDBegin = 0;
        int real_VeryRareIndex = 0, real_RareIndex = 0, real_UncommonIndex = 0, real_CommonIndex = 0;

        switch(BoxRealOriData.boxType)
        {
            case BoxType.Wooden:
                dropIDBegin = 0;
                real_VeryRareIndex=BoxRealData.WoodenVeryRareIndex;
                real_RareIndex=BoxRealData.WoodenRareIndex;
                real_UncommonIndex=BoxRealData.WoodenUncommonIndex;
                real_CommonIndex=BoxRealData.WoodenCommonIndex;
                break;
            case BoxType.Bronze:
                dropIDBegin = 4;
                real_VeryRareIndex = BoxRealData.BronzeVeryRareIndex;
                real_RareIndex = BoxRealData.BronzeRareIndex;
                real_UncommonIndex = BoxRealData.BronzeUncommonIndex;
                real_CommonIndex = BoxRealData.BronzeCommonIndex;
                break;
            case BoxType.Silver:
                dropIDBegin = 8;
                real_VeryRareIndex = BoxRealData.SilverVeryRareIndex;
                real_RareIndex = BoxRealData.SilverRareIndex;
                real_UncommonIndex = BoxRealData.SilverUncommonIndex;
                real_CommonIndex = BoxRealData.SilverCommonIndex;
                break;
            case BoxType.Gold:
                dropIDBegin = 12;
                real_VeryRareIndex = BoxRealData.GoldVeryRareIndex;
                real_RareIndex = BoxRealData.GoldRareIndex;
                real_UncommonIndex = BoxRealData.GoldUncommonIndex;
                real_CommonIndex = BoxRealData.GoldCommonIndex;
                break;
            default:
                break;
        }


        BoxDropOriData BoxDrop = BoxDropLoader.GetBoxDropOriData(dropIDBegin);
        // The realtime index 0-3 picks which of the row's four items fills the slot; any other
        // value hides the slot. Example: a Silver box with rare index 2 shows row 9's item3 in
        // slot 2.
        switch(real_VeryRareIndex)
        {
            case 0:
                SetItemSpriteLabel(BoxDrop.boxDropType1, BoxDrop.item1_id, BoxDrop.item1_num, sItem1, lItem1, sOwned1);
                break;
            case 1:
                SetItemSpriteLabel(BoxDrop.boxDropType2, BoxDrop.item2_id, BoxDrop.item2_num, sItem1, lItem1, sOwned1);
                break;
            case 2:
                SetItemSpriteLabel(BoxDrop.boxDropType3, BoxDrop.item3_id, BoxDrop.item3_num, sItem1, lItem1, sOwned1);
                break;
            case 3:
                SetItemSpriteLabel(BoxDrop.boxDropType4, BoxDrop.item4_id, BoxDrop.item4_num, sItem1, lItem1, sOwned1);
                break;
            default:
                objectItems1.SetActiveRecursively(false);
                break;
        }

        BoxDrop = BoxDropLoader.GetBoxDropOriData(dropIDBegin+1);
        switch (real_RareIndex)
        {
            case 0:
                SetItemSpriteLabel(BoxDrop.boxDropType1, BoxDrop.item1_id, BoxDrop.item1_num, sItem2, lItem2, sOwned2);
                break;
            case 1:
                SetItemSpriteLabel(BoxDrop.boxDropType2, BoxDrop.item2_id, BoxDrop.item2_num, sItem2, lItem2, sOwned2);
                break;
            case 2:
                SetItemSpriteLabel(BoxDrop.boxDropType3, BoxDrop.item3_id, BoxDrop.item3_num, sItem2, lItem2, sOwned2);
                break;
            case 3:
                SetItemSpriteLabel(BoxDrop.boxDropType4, BoxDrop.item4_id, BoxDrop.item4_num, sItem2, lItem2, sOwned2);
                break;
            default:
                objectItems2.SetActiveRecursively(false);
                break;
        }

        BoxDrop = BoxDropLoader.GetBoxDropOriData(dropIDBegin+2);
        switch (real_UncommonIndex)
        {
            case 0:
                SetItemSpriteLabel(BoxDrop.boxDropType1, BoxDrop.item1_id, BoxDrop.item1_num, sItem3, lItem3, sOwned3);
                break;
            case 1:
                SetItemSpriteLabel(BoxDrop.boxDropType2, BoxDrop.item2_id, BoxDrop.item2_num, sItem3, lItem3, sOwned3);
                break;
            case 2:
                SetItemSpriteLabel(BoxDrop.boxDropType3, BoxDrop.item3_id, BoxDrop.item3_num, sItem3, lItem3, sOwned3);
                break;
            case 3:
                SetItemSpriteLabel(BoxDrop.boxDropType4, BoxDrop.item4_id, BoxDrop.item4_num, sItem3, lItem3, sOwned3);
                break;
            default:
                objectItems3.SetActiveRecursively(false);
                break;
        }

        BoxDrop = BoxDropLoader.GetBoxDropOriData(dropIDBegin+3);
        switch (real_CommonIndex)
        {
            case 0:
                SetItemSpriteLabel(BoxDrop.boxDropType1, BoxDrop.item1_id, BoxDrop.item1_num, sItem4, lItem4, sOwned4);
                break;
            case 1:
                SetItemSpriteLabel(BoxDrop.boxDropType2, BoxDrop.item2_id, BoxDrop.item2_num, sItem4, lItem4, sOwned4);
                break;
            case 2:
                SetItemSpriteLabel(BoxDrop.boxDropType3, BoxDrop.item3_id, BoxDrop.item3_num, sItem4, lItem4, sOwned4);
                break;
            case 3:
                SetItemSpriteLabel(BoxDrop.boxDropType4, BoxDrop.item4_id, BoxDrop.item4_num, sItem4, lItem4, sOwned4);
                break;
            default:
                objectItems4.SetActiveRecursively(false);
                break;
        }

        // The countdown and price are redrawn right away instead of waiting for the next tick.
        UpdateRefresh();
    }

    private void UpdateRefresh()
    {
        // Without server time the label and price keep their last values.
        if(MathfVec.ServeTimeReady() == false)
        {
            return;
        }
        BoxOriData BoxRealOriData = BoxLoader.GetBoxOriData(boxID);
        BoxRealtimeData BoxRealData = BoxLoader.GetBoxRealtimeData();
        long passTime = 0;
        // Seconds since this box type was last refreshed; an unrecognised type leaves it at 0.
        switch(BoxRealOriData.boxType)
        {
            case BoxType.Wooden:
                passTime = MathfVec.GetServeSecondsTime() - BoxRealData.WoodenRefreshTime;
                break;
            case BoxType.Bronze:
                passTime = MathfVec.GetServeSecondsTime() - BoxRealData.BronzeRefreshTime;
                break;
            case BoxType.Silver:
                passTime = MathfVec.GetServeSecondsTime() - BoxRealData.SilverRefreshTime;
                break;
            case BoxType.Gold:
                passTime = MathfVec.GetServeSecondsTime() - BoxRealData.GoldRefreshTime;
                break;
        }

        // cd_time is in hours; for example 8 gives 28800 seconds of cooldown.
        int coolTimeSecond = BoxRealOriData.cd_time * 3600;

        long restTime = coolTimeSecond - passTime;

        // Once the cooldown has run out the label shows zero and UpdateState re-checks the box,
        // which calls back here to draw the new countdown.
        if (restTime <= 0)
        {
            lRefreshTime.text = "00:00:00";
            UpdateState(boxID);
            return;
            
        }

        // Example: restTime 3725 gives h 1, m 2, s 5 and the label 01:02:05; hours of 100 or more
        // print in full.
        long h = restTime / 3600;
        long m = (restTime % 3600) / 60;
        long s = restTime % 60;
        string outputString = string.Empty;
        if (h < 10)
        {
            outputString =  "0"+h.ToString();
        }
        else
        {
            outputString = h.ToString();
        }
        outputString += ":";
        if (m < 10)
        {
            outputString += "0"+m.ToString();
        }
        else
        {
            outputString += m.ToString();
        }
        outputString += ":";
        if (s < 10)
        {
            outputString += "0" + s.ToString();
        }
        else
        {
            outputString += s.ToString();
        }

        lRefreshTime.text = outputString;

        // Two per whole hour left plus two for any part hour: 5400 s gives 2 + 2 = 4, 7200 s gives
        // exactly 4, and 60 s gives 2.
        priceInt = (int)(restTime / 3600 * 2);
        if(restTime % 3600 > 0)
        {
            priceInt += 2;
        }

        lRefreshCost.text = priceInt.ToString();
    }

    private void SetItemSpriteLabel(BoxDropType boxDropType, int boxDropID, int boxDropNum, UISprite sItem1, UILabel lItem1,UISprite sOwned1)
    {
        // Clothes, guns and knives use the second atlas, show no count and show the owned mark if
        // already owned; goods use the first atlas, show their quantity and never the owned mark.
        // An unknown type leaves the slot untouched. The parameter names end in 1, but the widgets
        // of any slot can be passed.
        switch (boxDropType)
        {
            case BoxDropType.Clothes:
                sItem1.atlas = AtlasRgba2;
                sItem1.spriteName = MyString.ClothesUIName[ClothesLoader.GetClothesOriDataID(boxDropID).src_index];
                // MakePixelPerfect resizes the sprite to its atlas size after each swap.
                sItem1.MakePixelPerfect();
                lItem1.text = string.Empty;
                if (ClothesLoader.GetClothesRealtimeData(boxDropID).own == true)
                {
                    sOwned1.gameObject.SetActiveRecursively(true);
                }
                else
                {
                    sOwned1.gameObject.SetActiveRecursively(false);
                }
                break;
            case BoxDropType.Goods:
                sItem1.atlas = AtlasRgba1;
                sItem1.spriteName = MyString.GetDropItemUIName(GoodsLoader.GetGoodsOriData(boxDropID).dropGoodsType);
                sItem1.MakePixelPerfect();
                lItem1.text = boxDropNum.ToString();
                sOwned1.gameObject.SetActiveRecursively(false);
                break;
            case BoxDropType.Guns:
                sItem1.atlas = AtlasRgba2;
                // Gun sprites are indexed by the ID divided by 11 with integer division, so IDs
                // 0-10 share index 0 and ID 23 uses index 2.
                sItem1.spriteName = MyString.UIShopWeaponName[boxDropID / 11];
                sItem1.MakePixelPerfect();
                lItem1.text = string.Empty;
                if (GunLoader.GetGunRealtimeData(boxDropID).own == true)
                {
                    sOwned1.gameObject.SetActiveRecursively(true);
                }
                else
                {
                    sOwned1.gameObject.SetActiveRecursively(false);
                }
                break;
            case BoxDropType.Knifes:
                sItem1.atlas = AtlasRgba2;
                // Knife sprites are offset by 22 in the same name list: knife 0 uses index 22.
                sItem1.spriteName= MyString.UIShopWeaponName[22 + boxDropID];
                sItem1.MakePixelPerfect();
                lItem1.text = string.Empty;
                if (KnifeLoader.GetKnifeRealtimeData(boxDropID).own == true)
                {
                    sOwned1.gameObject.SetActiveRecursively(true);
                }
                else
                {
                    sOwned1.gameObject.SetActiveRecursively(false);
                }
                break;
            default:
                break;
        }
    }
    
    public void Hide()
    {
        // Clears both video icon flags so neither icon returns after the box panel closes.
        Adunion4Unity.needVideoIcon2 = false;
        Adunion4Unity.needVideoIcon = false;
        Adunion4Unity.Instance.HiddenVideoIcon();
        Debug.Log("+++ UI_Shop_BoxInfo.Hide()");
        gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonRefresh.enabled = true;
        buttonHelp.enabled = true;
    }
    public void DisableButtons()
    {
        buttonRefresh.enabled = false;
        buttonHelp.enabled = false;
    }

    void ButtonOnClicked(GameObject button)//按钮响应
    {
        Debug.Log("+++ UI_Shop_BoxInfo.ButtonOnClicked(GameObject) : Void");
        if (button == buttonRefresh.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
            // If the balance is below priceInt, the store opens on that currency and nothing is
            // charged; otherwise the price is deducted, the box is refreshed and redrawn, the top
            // bar is updated and a chest_refresh analytics event is sent.
            switch (priceType)
            {
                case PriceType.Gem:
                    if (priceInt > GameDataSave.Gem)
                    {
                        UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(priceType, UIWindows.Shop));
                    }
                    else
                    {
                        GameDataSave.AddGem(-priceInt);

                        BoxLoader.GetBoxRealtimeData().RefreshBox(BoxLoader.GetBoxOriData(boxID).boxType);
                        UpdateState(boxID);
                        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
                        AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.chest_refresh, 1);
                    }
                    break;
                case PriceType.Gold:
                    if (priceInt > GameDataSave.Gold)
                    {
                        UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(priceType, UIWindows.Shop));
                    }
                    else
                    {
                        GameDataSave.AddGold(-priceInt);
                        BoxLoader.GetBoxRealtimeData().RefreshBox(BoxLoader.GetBoxOriData(boxID).boxType);
                        UpdateState(boxID);
                        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
                        AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.chest_refresh, 1);
                    }
                    break;
            }
        }
        else if (button == buttonHelp.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
            // Opens help over this panel.
            uiHelp.Show();
        }
    }

    public void VideoCallBack(int videoId)
    {
        // Reward for a completed video: the current box is refreshed at no cost and redrawn.
        BoxLoader.GetBoxRealtimeData().RefreshBox(BoxLoader.GetBoxOriData(boxID).boxType);
        UpdateState(boxID);
    }

    public void Awake()
    {
        // Publishes this component in the static instance field for other scripts.
        instance = this;
    }
}
