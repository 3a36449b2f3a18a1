/*
 * Popup that grants and displays the two items of a VIP daily reward. Show activates the window,
 * enables OK, calls UpdateState and pushes an Escape listener. UpdateState fetches the reward for
 * the given VIP level, fills the two item slots, adds the goods through MissionCtrl, records the
 * claim day and refreshes the VIP window. Each UpdateState call grants the reward again, so it
 * should run once per claim.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Shop_VipGet : MonoBehaviour
{
    public UI_AnimationCtrl uiAnimationCtrl;
    public UI_VipWindow uiVipWindow;

    public UIButton btOK;
    public UILabel lItem1Name;
    public UISprite sItem1;
    public UILabel lItem1Num;

    public UILabel lItem2Name;
    public UISprite sItem2;
    public UILabel lItem2Num;
	
    void Start()
    {
        UIEventListener.Get(btOK.gameObject).onClick = ButtonOnClicked;
    }

    public void Show(int vipLevel)
    {
        gameObject.SetActiveRecursively(true);
        EnableButtons();
        UpdateState(vipLevel);
        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);

        uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
    }

    /// <summary>
    /// With enforce, the window deactivates directly; otherwise the hide animation runs. In both
    /// cases the Escape listener pushed in Show is popped.
    /// </summary>
    public void Hide(bool enforce)
    {
        if (enforce)
        {
            gameObject.SetActiveRecursively(false);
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
        btOK.isEnabled = true;
    }

    public void DisableButtons()
    {
        btOK.isEnabled = false;
    }

    public void KeyEscapeClicked()
    {
        
    }

    void ButtonOnClicked(GameObject button)
    {
        if (button == btOK.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1.0f);
            Hide(false);
        }
    }

    public void UpdateState(int vipLevel)
    {
        List<int> goodsID = new List<int>();
        List<int> dropMoneyNum = new List<int>();
        VipDailyBonusLoader.GetLevelReward(vipLevel, ref goodsID, ref dropMoneyNum);

        // An empty reward list shows zero counts and returns before anything is granted or the
        // claim day is saved.
        if (goodsID.Count <= 0)
        {
            lItem1Num.text = "x" + 0.ToString();
            lItem2Num.text = "x" + 0.ToString();
            return;
        }

        //第一个物品
        GoodsOriData goodsOriDataBack =
            GoodsLoader.GetGoodsOriData(goodsID[0]);

        // Entries 0 and 1 of both lists are read, so a non-empty reward is expected to hold two
        // goods with matching counts.
        sItem1.spriteName = MyString.GetDropItemUIName(goodsOriDataBack.dropGoodsType);
        sItem1.MakePixelPerfect();
        lItem1Num.text = "x" + dropMoneyNum[0].ToString();
        lItem1Name.text = goodsOriDataBack.name;
        MissionCtrl.AddPlayerGoods(goodsOriDataBack.dropGoodsType, dropMoneyNum[0]);

        //第二个物品
        goodsOriDataBack =
            GoodsLoader.GetGoodsOriData(goodsID[1]);

        sItem2.spriteName = MyString.GetDropItemUIName(goodsOriDataBack.dropGoodsType);
        sItem2.MakePixelPerfect();
        lItem2Num.text = "x" + dropMoneyNum[1].ToString();
        lItem2Name.text = goodsOriDataBack.name;
        MissionCtrl.AddPlayerGoods(goodsOriDataBack.dropGoodsType, dropMoneyNum[1]);

        // Saved only after both items have been granted.
        GameDataSave.VipRewardDay = MathfVec.GetServeDayTime();
        uiVipWindow.UpdateState();
    }
}
