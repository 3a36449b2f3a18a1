/*
 * Runs the shop window that lists gem or gold packs. Show pauses the game, numbers each
 * UI_Store_Item by its list position, switches the page to the currency in the StoreParam and
 * shows a matching video icon. Hide restores the earlier icon, the time scale and the escape
 * handling. Items report clicks back through BuyClicked, which turns the position into a billing
 * index for the current currency.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Show argument: window picks the currency page, and whichCall names the window that opened the
/// store.
/// </summary>
public struct StoreParam
{
    public PriceType window;
    public UIWindows whichCall;

    public StoreParam(PriceType win,UIWindows which)
    {
        window = win;
        whichCall = which;
    }
}

public class UI_Store 	: MonoInstance<UI_Store>,UIBase
{
	public UI_AnimationCtrl uiAnimationCtrl;
	public UIButton buttonBack;
    public UILabel labelName;

	bool hasSetScale = false;
	
    public List<UI_Store_Item> storeItems = new List<UI_Store_Item>();
    /// <summary>
    /// The page currently shown; starting as Null makes the first Show always fill the list.
    /// </summary>
    PriceType currentPriceType = PriceType.Null;
    UIWindows whichCallStore = UIWindows.PlayingUI;
	// Use this for initialization
	void Start() 					
	{
		UIEventListener.Get(buttonBack.gameObject).onClick 		= ButtonOnClicked;
	}
	
	public void Show(object param)
	{
        AdVedioCallBack.Instance.ShowDelayFullScreen("22");
        Adunion4Unity.Instance.HiddenVideoIcon();

        // Paired with RecoverTimeScale in Hide.
        GameCtrl.SetTimeScale(0f);

		if(!hasSetScale){
			this.transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		
		this.gameObject.SetActiveRecursively(true);

        for (int i = 0; i < storeItems.Count; ++i)
        {
            storeItems[i].Init(this, i);
        }

        // The parameter is unboxed, so anything other than a StoreParam throws here.
        StoreParam para = (StoreParam)param;
        SetPriceType(para.window);
        whichCallStore = para.whichCall;

        EnableButtons();

        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);

        if (currentPriceType == PriceType.Gem)
        {
            Debug.Log("+++ gem");
            Adunion4Unity.Instance.ShowVideoIcon3();
        }
        else if (currentPriceType == PriceType.Gold)
        {
                Debug.Log("+++ gold");
            Adunion4Unity.Instance.ShowVideoIcon4();
        }
	}
	
	public void Hide(object param)
	{
        // The store's own icon is removed, then the first flagged general icon, if any, is shown
        // again.
        Adunion4Unity.Instance.HiddenVideoIcon();
        if (Adunion4Unity.needVideoIcon)
        {
            Adunion4Unity.Instance.ShowVideoIcon();
        }
        else if (Adunion4Unity.needVideoIcon2)
        {
            Adunion4Unity.Instance.ShowVideoIcon2();
        }

        DisableButtons();
        GameCtrl.RecoverTimeScale();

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
		buttonBack.enabled		= true;
	}
	
	public void DisableButtons()
	{
		buttonBack.enabled 		= false;
	}
	
	public void KeyEscapeClicked()
	{
		if(buttonBack.gameObject.active)
			ButtonOnClicked(buttonBack.gameObject);
	}
	
	void ButtonOnClicked(GameObject button)
	{
		if(button == buttonBack.gameObject){
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Hide, null);
		}
	}

    /// <summary>
    /// Gem pages offset the item position by 6 before billing, while gold pages pass it unchanged.
    /// For example, gem item 2 bills index 8 and gold item 2 bills 2.
    /// </summary>
    public void BuyClicked(int index)
    {
        switch(currentPriceType)
        {
            case PriceType.Gem:
                index += 6;
                break;
            case PriceType.Gold:
                break;
        }

        BillingManager.instance.callBilling(index);
        AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
    }

    /// <summary>
    /// Returns early when the page already shows this currency, so labels and sprites are redrawn
    /// only on a switch. The header label gets the gem or gold name; any other value leaves it
    /// unchanged.
    /// </summary>
    private void SetPriceType(PriceType window)
    {
        {
            if (window == currentPriceType)
                return;

            SetStoreList(window);

            switch (window)
            {
                case PriceType.Gem:
                    {
                        labelName.text = "钻石";
                    }
					break;
				
				case PriceType.Gold:
                    {
                        labelName.text = "金币";
                    }
					break;
            }
            currentPriceType = window;
        }
    }

    void SetStoreList(PriceType window)
    {
        for (int i = 0; i < storeItems.Count; ++i)
        {
            storeItems[i].UpdateSprite(window, i);
        }
    }
}
