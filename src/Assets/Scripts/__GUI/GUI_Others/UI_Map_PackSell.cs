/*
 * Runs a popup that sells a chosen count of one dropped item for gold or gems. Show stores the
 * item kind and calls UpdateState, which resets the count, reads the unit price from the item's
 * goods data and fills the labels. The add and subtract buttons move the count between 0 and the
 * owned stock and update the total. ClickedSell removes the count from stock, credits count times
 * price, and refreshes the money display, the backpack panel and this popup.
 */
using UnityEngine;

public class UI_Map_PackSell : MonoInstance<UI_Map_PackSell>, UIBase
{
	public UI_Map_BackPackCtrl uiMapPack;
	
	public UI_AnimationCtrl uiAnimationCtrl;
	
	public UIButton buttonSell;
	
	public UIButton buttonSub;
	
	public UIButton buttonAdd;
	
	public UIButton buttonBack;
	
	public UILabel labelItemName;

	public UISprite spriteItem;

	public UILabel labelCurOwned;

	public UILabel labelSellNum;
	
	public GameObject MoneyGetObject;

	public UILabel labelGetMoneyNum;
	
	public UISprite spriteGetMoneyType;
	
	private DropGoodsType goodType;
	
	private int priceCost = 0;

	private PriceType priceType = PriceType.Gold;
	
	/// <summary>
	/// Count to sell; UpdateState resets it to 1, or to 0 when none are owned.
	/// </summary>
	private int curSellNum = 1;
	
	private bool buttonEnable = true;
	
	void Start ()
	{
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;	
		UIEventListener.Get(buttonSell.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonSub.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonAdd.gameObject).onClick = ButtonOnClicked;
	}
	
	void Update ()
	{
		if( !buttonEnable )
		{
		}
	}
	
	public void Show( DropGoodsType sellGoodType ) 
	{
		goodType = sellGoodType;
		gameObject.SetActiveRecursively(true);

		UI_Manage.GetInstance().PushInputEscapeLisener(new UI_Manage.InputEscapeLisener(KeyEscapeClicked));
		
		UpdateState();
		
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
	}
	
	public void Hide(bool enforce)
	{
		if( enforce )
		{
			AnimationOutFinished();
		}
		else
		{
			uiAnimationCtrl.Hide(false);
		}
		
		UI_Manage.GetInstance().PopInputEscapeLisener(new UI_Manage.InputEscapeLisener(KeyEscapeClicked));
	}
	
	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonEnable = true;
		buttonBack.isEnabled = true;
		buttonSell.isEnabled = true;
		buttonSub.isEnabled = true;
		buttonAdd.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonEnable = false;
		buttonBack.isEnabled = false;
		buttonSell.isEnabled = false;
		buttonSub.isEnabled = false;
		buttonAdd.isEnabled = false;
	}
	
	public void KeyEscapeClicked()
	{
		if( buttonBack.gameObject.active )
		{
			ButtonOnClicked(buttonBack.gameObject);
		}
	}
	
	private void ButtonOnClicked(GameObject button)
	{
		if( button == buttonBack.gameObject )
		{	
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close , 1.0F);
			
			Hide(false);
		}
		else if( button == buttonSell.gameObject )
		{
			// Selling plays its coin or gem sound inside ClickedSell in place of the generic
			// button sound.
			ClickedSell();
		}
		else if( button == buttonSub.gameObject )
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal , 1.0F);
			
			ClickedSub();
		}
		else if( button == buttonAdd.gameObject )
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal , 1.0F);
			
			ClickedAdd();
		}	
	}
	
	private void ClickedSell()
	{
		GoodsLoader.SetDropGoodNumber( goodType , (GoodsLoader.GetDropGoodNumber(goodType) - curSellNum) );
		
		switch( priceType )
		{
		case PriceType.Gem:
			AudioController.GetInstance().PlaySound(AudioName.get_diamonds , 1.0F);
			// The credit is count times unit price, e.g. 4 items at 3 gems each add 12 gems.
			GameDataSave.AddGem(curSellNum * priceCost);
			break;

		case PriceType.Gold:
			AudioController.GetInstance().PlaySound(AudioName.get_golds , 1.0F);
			GameDataSave.AddGold(curSellNum * priceCost);
			break;		
		}
		
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
		uiMapPack.UpdateState();
		UpdateState();
	}
	
	private void ClickedSub()
	{
		// Floors at 0 and updates the total; the sell button's visibility is only set in
		// UpdateState.
		curSellNum = Mathf.Max( 0 , curSellNum-1 );
		labelSellNum.text = curSellNum.ToString();
        labelGetMoneyNum.text = (priceCost * curSellNum).ToString();
	}
	
	private void ClickedAdd()
	{
		// Caps at the stock read at click time, e.g. with 5 owned the count stops at 5.
		curSellNum = Mathf.Min( GoodsLoader.GetDropGoodNumber(goodType) , (curSellNum+1) );
		labelSellNum.text = curSellNum.ToString();
        labelGetMoneyNum.text = (priceCost * curSellNum).ToString();
	}
	
	private void UpdateState()
	{
        int num = GoodsLoader.GetDropGoodNumber(goodType);
		// Owning 0 gives a count of 0, which hides the sell button and money display below.
		curSellNum = Mathf.Min(1 , num);

		GoodsOriData oriData = GoodsLoader.GetGoodsOriData(goodType);
		// Gold is chosen whenever sell_gold is positive; otherwise the gem price is used, even
		// when it is zero.
		if( oriData.sell_gold > 0 )
		{
			priceType = PriceType.Gold;
			priceCost = oriData.sell_gold;
		}
		else
		{
			priceType = PriceType.Gem;
			priceCost = oriData.sell_gem;	
		}

		
		labelItemName.text = oriData.name;
		labelCurOwned.text = "x" + num.ToString();
        spriteItem.spriteName = MyString.GetDropItemUIName(goodType);
        labelSellNum.text = curSellNum.ToString();
		if( curSellNum > 0 )
		{
			buttonSell.gameObject.SetActiveRecursively(true);
			MoneyGetObject.SetActiveRecursively(true);
			labelGetMoneyNum.text = (priceCost * curSellNum).ToString();
			switch( priceType )
			{
			case PriceType.Gem:
				spriteGetMoneyType.spriteName = MyString.CommonGemName;
				break;
			
			case PriceType.Gold:
				spriteGetMoneyType.spriteName = MyString.CommonGoldName;
				break;
			}
		}
		else
		{
			buttonSell.gameObject.SetActiveRecursively(false);
			MoneyGetObject.SetActiveRecursively(false);
		}
	}
}
