/*
 * Shows the stats of a worn outfit: the total defence of the head, body and pants pieces, the suit
 * bonus when the three pieces form a suit, and the VIP defence bonus. UpdateState reads each piece
 * from ClothesLoader and takes the suit bonus from the head piece only.
 */
using UnityEngine;

public class UI_Shop_ClothesInfo : MonoBehaviour {

	// The defence number weare on the body.
	public UISprite   sDefence;
	public UILabel    lDefence;
	
	// The properity added weared on the body.
	public GameObject objectProperty;
	public UISprite   sProperty;
	public UILabel    lProperty;
	public UILabel    lPropertyDescribe;
	public UILabel    lPropertyNoSpeical;

	// The vip add defence on the body.
	public UILabel    lVipDefence; 

	public void Show(int headID,int bodyID,int pantID)
	{
		this.gameObject.SetActiveRecursively(true);
		UpdateState(headID,bodyID,pantID);
	}
	
	public void UpdateState(int headID,int bodyID,int pantID) 
	{
		// Update the defence number.
		ClothesOriData cd0 = ClothesLoader.GetClothesOriDataID(headID);
		// Defence is the sum of the three pieces' hp; for example, 10 + 20 + 15 shows "45".
		int defenceNum = cd0.hp;
		defenceNum += ClothesLoader.GetClothesOriDataID(bodyID).hp;
		defenceNum += ClothesLoader.GetClothesOriDataID(pantID).hp;
		lDefence.text = defenceNum.ToString();
		
		// Update the suit properity.
		if(ClothesLoader.IsSuit(headID,bodyID,pantID))
		{
			objectProperty.gameObject.SetActiveRecursively(true);
			lPropertyDescribe.gameObject.SetActiveRecursively(true);
			lPropertyNoSpeical.gameObject.SetActiveRecursively(false);
			
			switch(cd0.specAddtype)
			{
			// A suit with no bonus hides the icon and description and shows the no-special label
			// instead.
			case PropertyAddType.Null:
							objectProperty.gameObject.SetActiveRecursively(false);
							lPropertyDescribe.gameObject.SetActiveRecursively(false);
							lPropertyNoSpeical.gameObject.SetActiveRecursively(true);
							lPropertyDescribe.text = "无特殊能力。";
							break;
			// Only the hp bonus is shown as a plain number; every other type gets a percent sign,
			// so spec_num 5 shows "+5%".
			case PropertyAddType.HpAdd:
							sProperty.spriteName  = MyString.ClothesSuitIcon[0];
							lProperty.text        = "+" + cd0.spec_num.ToString();
							lPropertyDescribe.text = "血量增加:";
							break;
			case PropertyAddType.KnifeUp:
							sProperty.spriteName  = MyString.ClothesSuitIcon[2];
							lProperty.text        = "+" + cd0.spec_num.ToString() + "%";
							lPropertyDescribe.text = "刀伤害增加:";
							break;
			case PropertyAddType.HeadshotUp:
							sProperty.spriteName  = MyString.ClothesSuitIcon[1];
							lProperty.text        = "+" + cd0.spec_num.ToString() + "%";
							lPropertyDescribe.text = "爆头增加:";
							break;			
			case PropertyAddType.GoldUp:
							sProperty.spriteName  = MyString.ClothesSuitIcon[6];
							lProperty.text        = "+" + cd0.spec_num.ToString() + "%";
							lPropertyDescribe.text = "更多金币（任务和小游戏）:";
							break;
			case PropertyAddType.MoveUp:
							sProperty.spriteName  = MyString.ClothesSuitIcon[5];
							lProperty.text        = "+" + cd0.spec_num.ToString() + "%";
							lPropertyDescribe.text = "移动速度增加:";
							break;
			case PropertyAddType.HumanUp:
							sProperty.spriteName  = MyString.ClothesSuitIcon[3];
							lProperty.text        = "+" + cd0.spec_num.ToString() + "%";
							lPropertyDescribe.text = "枪伤害增加（人类）:";
							break;			
			case PropertyAddType.NonhumanUp:
							sProperty.spriteName  = MyString.ClothesSuitIcon[4];
							lProperty.text        = "+" + cd0.spec_num.ToString() + "%";
							lPropertyDescribe.text = "枪伤害增加（非人类）:";
							break;
			}
		}
		else
		{
			// When the pieces are not a suit, all three property elements are hidden, including
			// the no-special label.
			objectProperty.gameObject.SetActiveRecursively(false);
			lPropertyDescribe.gameObject.SetActiveRecursively(false);
			lPropertyNoSpeical.gameObject.SetActiveRecursively(false);
		}
		
		// Update the vip defence number.
		UpdateVipDefenceNum();
	}
	
	/// <summary>
	/// Shows the defence bonus for the current VIP level and, when a GameCtrl instance exists, has
	/// it recompute the player's properties.
	/// </summary>
	public void UpdateVipDefenceNum()
	{
		int vipLevel = VipDailyBonusLoader.GetVipLevel();
		lVipDefence.text = "+" + VipDailyBonusLoader.GetVipDefence(vipLevel);
		
		if(GameCtrl.GetInstance()!=null)
			 GameCtrl.GetInstance().UpdatePlayerProperty();
	}
	
	public void Hide()
	{
		this.gameObject.SetActiveRecursively(false);	
	}
	
}
