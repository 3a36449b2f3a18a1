/*
 * Builds and runs the limited-time offer window. On Show it rebuilds one item per eligible offer
 * inside a scrolling grid. While open, it polls every 0.1 seconds for the centered item and
 * refreshes the countdown, price, buy button and left/right arrows. CreatItem fills
 * specialOfferList, which Update, the arrow handlers, CheckTutorial and ScrollToFirstItem all
 * index, and curID, set by UpdateState, is the offer the buy button bills. Show must run CreatItem
 * before CheckTutorial, because the hint depends on the item count. Hide marks the window as
 * visited, which makes later openings center a random item and keeps the hint off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_SpecialOffer	: MonoInstance<UI_SpecialOffer>,UIBase {

	public UI_AnimationCtrl uiAnimationCtrl;
	public UIButton buttonBack;
    public UIButton buttonBuy;
    public UIButton buttonLeft;
    public UIButton buttonRight;
    public UILabel  labelCost;
    public UILabel  labelTimeLeft;
    public GameObject specialOfferItemPrefab;
	
	public UICenterOnChild uiCenterOnChild;
    public UIGrid uiGrid;
    public UIScrollView uiScrollView;
    public UIPanel scrollViewPanel;
    public GameObject objectForTutorial;

	/// <summary>
	/// Item components in grid order, with index 0 leftmost; each item's ID links it back to its
	/// offer data.
	/// </summary>
	List<UI_SpecialOffer_Item> specialOfferList = new List<UI_SpecialOffer_Item>();
	
	/// <summary>
	/// Guards the one-time reset of the root scale to one on the first Show.
	/// </summary>
	bool hasSetScale = false;

	/// <summary>
	/// Throttles Update: Show sets a 0.1 second period, and Update re-arms the regulator each time
	/// it fires.
	/// </summary>
	FlexibleRealTimeRegulator m_tTimeRegulator = new FlexibleRealTimeRegulator();

	/// <summary>
	/// Offer currently bound to the labels and the buy button; -1 means none yet, and buy clicks
	/// are ignored while it is negative.
	/// </summary>
	int curID = -1;
    int CurShowIndex = 0;

	// Use this for initialization
	void Start() 					
	{
		// All four buttons share one handler, which tells them apart by comparing the clicked
		// GameObject.
		UIEventListener.Get(buttonBack.gameObject).onClick 		= ButtonOnClicked;
        UIEventListener.Get(buttonBuy.gameObject).onClick 		= ButtonOnClicked;
        UIEventListener.Get(buttonLeft.gameObject).onClick 		= ButtonOnClicked;
        UIEventListener.Get(buttonRight.gameObject).onClick 	= ButtonOnClicked;
	}
	
	public void Show(object param)
	{
		if(!hasSetScale){
			this.transform.localScale = Vector3.one;
			hasSetScale = true;
        }	
		this.gameObject.SetActiveRecursively(true);

        // Pushed here and popped in Hide, so each Show must be balanced by one Hide.
        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);

        // The item list must be rebuilt before CheckTutorial reads its count.
        CreatItem();
        CheckTutorial();

        m_tTimeRegulator.ResetPeriodTime(0.1f);
						
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);	
	}

    /// <summary>
    /// 
    /// 在Grid中实例化所有item
    /// 
    /// </summary>
    public void CreatItem()
    {
        // 清除原有内容
        for (int i = 0; i < specialOfferList.Count; ++i)
        {
            // DestroyImmediate removes the old items at once, so the Reposition call below only
            // lays out the new children.
            GameObject.DestroyImmediate(specialOfferList[i].gameObject);
        }
        specialOfferList.Clear();

        // 找出需要显示的内容

        List<int> listToShow = new List<int>();
        List<int> IDList = LimitedOfferLoader.GetLimitedOfferKindIDs();

        LimitedOfferOriData Ori;
        LimitedOfferRealtimeData realtime;
        for (int i = 0; i < IDList.Count; ++i)
        {
            Ori       = LimitedOfferLoader.GetLimitedOfferOriDataID(IDList[i]);
            realtime  = LimitedOfferLoader.GetLimitedOfferRealtimeData(IDList[i]);
            // An offer qualifies while it is unbought and its elapsed seconds since StartTime do
            // not exceed Ori.time. For example, with time 3600 it still shows at exactly 3600
            // elapsed and drops out at 3601.
            if (!realtime.Buyed && MathfVec.GetNativeSeconds() - realtime.StartTime <= Ori.time)
            {
                listToShow.Add(IDList[i]);
            }
        }

        // 全部显示过一遍了,显示第一个
        if (listToShow.Count <= 0)
        {
            // Fallback: when every offer has expired or been bought, only the first unbought offer
            // in ID order is shown; if all are bought the list stays empty.
            for (int i = 0; i < IDList.Count; ++i)
            {
                realtime = LimitedOfferLoader.GetLimitedOfferRealtimeData(IDList[i]);
                if (!realtime.Buyed)
                {
                    listToShow.Add(IDList[i]);
                    break;
                }
            }
        }

        // 实例化物体
        for (int i = 0; i < listToShow.Count; ++i)
        {
            // Each item gets its offer ID before being parented to the grid at position zero and
            // scale one; Reposition then lays them out.
            GameObject obj                 = Instantiate(specialOfferItemPrefab) as GameObject;
            UI_SpecialOffer_Item comp      = obj.GetComponent<UI_SpecialOffer_Item>();
            comp.Show(listToShow[i]);
            specialOfferList.Add(comp);

            obj.transform.parent           = uiGrid.transform;
            obj.transform.localPosition    = Vector3.zero;
            obj.transform.localScale       = Vector3.one;
        }

        if (listToShow.Count > 0)
        {
            // Binds the labels to the first listed offer until Update picks up whichever item is
            // centered.
            UpdateState(listToShow[0]);
        }
        else
        {
            // With no offers, the buy and arrow buttons are hidden and curID keeps its previous
            // value.
            buttonBuy.gameObject.SetActiveRecursively(false);
            buttonLeft.gameObject.SetActiveRecursively(false);
            buttonRight.gameObject.SetActiveRecursively(false);
        }

        uiGrid.Reposition();
        uiScrollView.ResetPosition();
        StartCoroutine(ScrollToFirstItem());
    }
	

    void Update()
    {
        // The body runs at most once per regulator period; the centered item is found by matching
        // GameObjects.
        if ( m_tTimeRegulator.IsTimeEnd() )
        {
            m_tTimeRegulator.ReEnableRegulator();
            if (specialOfferList.Count <= 0)
            {
                return;
            }

            for (int i = 0; i < specialOfferList.Count; ++i)
            {
                if (specialOfferList[i].gameObject == uiCenterOnChild.centeredObject)
                {
                    UpdateState(specialOfferList[i].ID);

                    
                    // Both arrows are enabled first, then the one pointing past an end is hidden:
                    // index 0 loses left, the last index loses right, and a single item loses
                    // both.
                    buttonLeft.gameObject.SetActiveRecursively(true);
                    buttonRight.gameObject.SetActiveRecursively(true);
                    if (i == 0)
                    {
                        buttonLeft.gameObject.SetActiveRecursively(false);
                        if (specialOfferList.Count == 1)
                        {
                            buttonRight.gameObject.SetActiveRecursively(false);
                            // Reaching the last item, or having only one, hides the tutorial hint.
                            if (objectForTutorial.active)
                            {
                                objectForTutorial.SetActiveRecursively(false);
                            }
                        }
                    }
                    else if (i == (specialOfferList.Count - 1))
                    {
                        buttonRight.gameObject.SetActiveRecursively(false);
                        if (objectForTutorial.active)
                        {
                            objectForTutorial.SetActiveRecursively(false);
                        }
                        if (specialOfferList.Count == 1)
                        {
                            buttonLeft.gameObject.SetActiveRecursively(false);
                        }
                    }

                    break;
                }
            }
        }
    }
   

	/// <summary>
	/// Re-applies the current offer, for example after an outside purchase report; skipped while
	/// the window is inactive.
	/// </summary>
	public void UpdateState()
	{
		if(!this.gameObject.active)
			return ;

        UpdateState(curID);
	}

	/// <summary>
	/// Shows an offer's price and countdown and makes it current. Unknown IDs return before
	/// anything changes. Bought offers hide the buy button and show zeros. Unbought ones show the
	/// button again, rewrite the price only when the ID changes, and format the remaining time as
	/// HH:MM:SS.
	/// </summary>
	void UpdateState(int ID)
	{
        // 这种出错了
        if (!LimitedOfferLoader.GetLimitedOfferKindIDs().Contains(ID))
            return;

        LimitedOfferOriData Ori = LimitedOfferLoader.GetLimitedOfferOriDataID(ID);
        LimitedOfferRealtimeData realtime = LimitedOfferLoader.GetLimitedOfferRealtimeData(ID);

        // 已购买
        if (realtime.Buyed)
        {
            // 设置按钮不可用
            buttonBuy.gameObject.SetActiveRecursively(false);
            labelTimeLeft.text = "00:00:00";
        }
        // 未购买
        else
        {
            if (!buttonBuy.gameObject.active)
            {
                buttonBuy.gameObject.SetActiveRecursively(true);
            }

            if (curID != ID)
            {
                // The price uses two decimals after the currency sign; for example, 6 becomes
                // ￥6.00 and 0.5 becomes ￥0.50.
                labelCost.text = "￥" + Ori.price.ToString("#0.00");
            }
            // Holds the seconds remaining, which is the duration minus the elapsed time. For
            // example, time 7200 with 3725 elapsed leaves 3475, which gives hour 0, minute 57,
            // second 55 and the text 00:57:55.
            long secondsSinceStart = Ori.time - (MathfVec.GetNativeSeconds() - realtime.StartTime);
            if (secondsSinceStart <= 0)
            {
                labelTimeLeft.text = "00:00:00";
                // This return skips the curID assignment at the end, so an expired offer does not
                // become current.
                return;
            }
            // Hours are not capped, so a value of 100 or more simply prints with three digits.
            long hour   = secondsSinceStart / 3600;
            long minute = (secondsSinceStart % 3600) / 60;
            long second = secondsSinceStart % 60;

            string Stringhour = string.Empty;
            if (hour < 10)
            {
                Stringhour = "0" + hour.ToString();
            }
            else
            {
                Stringhour = hour.ToString();
            }
            Stringhour =  Stringhour + ":";

            if (minute < 10)
            {
                Stringhour = Stringhour + "0" + minute.ToString();
            }
            else
            {
                Stringhour = Stringhour + minute.ToString();
            }
            Stringhour = Stringhour + ":";

            if (second < 10)
            {
                Stringhour = Stringhour + "0" + second.ToString();
            }
            else
            {
                Stringhour = Stringhour + second.ToString();
            }

            labelTimeLeft.text = Stringhour;
        }
        // Reached by the bought path and the counting path; curID is what the buy button bills.
        curID = ID;
	}

    /// <summary>
    /// After waiting one frame, a first visit resets the scroll view and recenters, while later
    /// visits center a random item.
    /// </summary>
    IEnumerator  ScrollToFirstItem()
    {
        yield return null;

        if (GameDataSave.HasClickedSpecialOffer)
        {
            // With int arguments Random.Range excludes the upper bound, so the result is a valid
            // index. With an empty list it returns 0, the bounds check fails, and only a plain
            // recenter is done.
            int RandomRange = Random.Range(0, specialOfferList.Count);
            if (RandomRange >= 0 && RandomRange < specialOfferList.Count)
            {
                //防止奇怪的BUG，多加一句
                uiScrollView.ResetPosition();
                uiCenterOnChild.Recenter();
                uiCenterOnChild.CenterOn(specialOfferList[RandomRange].transform);
            }
            else
            {
                //防止奇怪的BUG，多加一句
                uiScrollView.ResetPosition();
                uiCenterOnChild.Recenter();
            }
        }
        else
        {
            //防止奇怪的BUG，多加一句
            uiScrollView.ResetPosition();
            uiCenterOnChild.Recenter(); 
        }
    }


	public void Hide(object param)
	{
        // Marking the window as visited here is what stops the hint and randomizes the starting
        // item on later Shows. The main menu is then asked to re-check its offer state.
        GameDataSave.HasClickedSpecialOffer = true;
        UI_Manage.GetInstance().uiMainMenuCreator.CheckSpecialOffer();

        UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);

        uiAnimationCtrl.Hide(false);
	}
	
	/// <summary>
	/// 动画结束后关闭UI利于优化
	/// </summary>
	public void AnimationOutFinished()
	{
		this.gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonBack.isEnabled		= true;
		buttonBuy.isEnabled 		= true;
		buttonLeft.isEnabled 		= true;
		buttonRight.isEnabled 		= true;
	}
	
	public void DisableButtons()
	{
		buttonBack.isEnabled 		= false;
		buttonBuy.isEnabled 		= false;
		buttonLeft.isEnabled 		= false;
		buttonRight.isEnabled 		= false;
	}
	
	public void KeyEscapeClicked()
	{
		// Escape acts like the back button, but only while the window is active.
		if(this.gameObject.active)
			ButtonOnClicked(buttonBack.gameObject);
	}
	
	void ButtonOnClicked(GameObject button)
	{
		if(button == buttonBack.gameObject){
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
            // Back closes the window through UI_Manage's hide message rather than by calling Hide
            // directly.
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_SpecialOffer_Hide, null);
            return;
        }
		else if(button == buttonBuy.gameObject && curID >= 0)
		{
            //FLURRY
            AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.LTO_buy, curID);

            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
            // Billing receives the offer ID offset by 12, and UpdateState then redraws the current
            // offer.
            BillingManager.instance.callBilling(curID + 12);
            UpdateState(curID);
            return;
        }
        else if (button == buttonLeft.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);

            // Finds the centered item's index and centers its left neighbour. At the first item
            // nothing moves, and Update adjusts the arrows on its next tick.
            for (int i = 0; i < specialOfferList.Count; ++i)
            {
                if (specialOfferList[i].gameObject == uiCenterOnChild.centeredObject)
                {
                    if (i > 0)
                    {
                        uiCenterOnChild.CenterOn(specialOfferList[i-1].transform);
                        return;
                    }

                    break;
                }
            }
        }
        else if (button == buttonRight.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);

            // Mirror of the left case: centers the right neighbour, and does nothing at the last
            // item.
            for (int i = 0; i < specialOfferList.Count; ++i)
            {
                if (specialOfferList[i].gameObject == uiCenterOnChild.centeredObject)
                {
                    if (i < specialOfferList.Count - 1)
                    {
                        uiCenterOnChild.CenterOn(specialOfferList[i+1].transform);
                        return;
                    }

                    break;
                }
            }
        }
    }



    /// <summary>
    /// Hides the hint, then shows it only on a first visit with two or more items to scroll
    /// through.
    /// </summary>
    void CheckTutorial()
    {
        objectForTutorial.SetActiveRecursively(false);
        if (GameDataSave.HasClickedSpecialOffer)
        {
            objectForTutorial.SetActiveRecursively(false);
        }
        else
        {
            if (specialOfferList.Count >= 2 && CurShowIndex < (specialOfferList.Count - 1))
            {
                objectForTutorial.SetActiveRecursively(true);
            }
        }
    }
}
