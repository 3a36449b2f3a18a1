/*
 * Opens a reward panel for a shop box. Show stores the box ID, registers an escape listener and
 * calls UpdateState, which picks the drop, grants it at once and fills in the icon, name and title
 * labels before the show animation plays. A drop is either reused from the pending reward saved
 * for that box type in BoxRealtimeData or rolled by rarity and fetched from BoxLoader. Goods that
 * do not fit are saved back as the pending reward for their box type. The Drop button discards
 * that saved reward, while Later keeps it for the next opening.
 */
using UnityEngine;

public class UI_Shop_BoxInfo_Get : MonoBehaviour {

	public UI_Shop uiShop;
	public UI_AnimationCtrl uiAnimationCtrl;
	public UI_Shop_BoxInfo uiBoxInfo;

	public UIAtlas AtlasRgba1;
	public UIAtlas AtlasRgba2;

	public UIButton buttonOk;
	public UIButton buttonDrop;
	public UIButton buttonLater;

	public UILabel lTitle;
	public UILabel lDescribe;

	public UILabel lItemName;
	public UISprite sItem1;
	public UILabel lItem1;
	public GameObject objectRewardLater;
	public GameObject objectRewardNow;
	/// <summary>
	///  Internal
	/// </summary>
	int boxID;
	
	void Start () 
	{
		// All three buttons share one handler, which tells them apart by comparing the clicked
		// GameObject.
		UIEventListener.Get(buttonOk.gameObject).onClick  = ButtonOnClicked;
		UIEventListener.Get(buttonDrop.gameObject).onClick  = ButtonOnClicked;
		UIEventListener.Get(buttonLater.gameObject).onClick = ButtonOnClicked;
	}
	
	/// <summary>
	/// Every call grants a drop, because UpdateState runs here, so showing the same box twice
	/// grants two drops.
	/// </summary>
	public void Show(int _BoxID)
	{		
		boxID = _BoxID;

		this.gameObject.SetActiveRecursively(true);
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		
		// Update Box Drop item state.
		UpdateState(_BoxID);

		// AnimationOutFinished is handed to the animation controller so the panel can deactivate
		// itself when its animation is done.
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale,null,AnimationOutFinished);
	}
	
	public void Hide(bool enforce)
	{
		// With enforce the panel is deactivated at once, skipping the hide animation.
		if(enforce)
		{
			AnimationOutFinished();
		}
		else
		{
			uiAnimationCtrl.Hide(false);
		}

		// Pops the listener pushed in Show, so each Show must be paired with one Hide.
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
	}
	
	public void AnimationOutFinished()
	{
		this.gameObject.SetActiveRecursively(false);
	}
	
	private void UpdateState(int _BoxID)
	{		
		boxID = _BoxID;
		BoxOriData boxData       = BoxLoader.GetBoxOriData(boxID);
		// One realtime record holds a separate pending-reward slot for each of the four box types.
		BoxRealtimeData boxState = BoxLoader.GetBoxRealtimeData();
		
		bool hasLaterReward = false;
		BoxDropType dropType = BoxDropType.Null;
		int     dropID   = 0;
		int     dropNum  = 0;
		
		// If this box type has a pending reward, its saved type, ID and count are reused and no
		// new roll is made.
		switch(boxData.boxType)
		{
        case BoxType.Wooden:
			if(boxState.HasLaterRewardWooden)
			{
				hasLaterReward = true; dropType = boxState.boxDropTypeWooden; dropID = boxState.boxDropIDWooden; dropNum = boxState.boxDropNumWooden;
			}
			break;
		case BoxType.Bronze:
			if(boxState.HasLaterRewardBronze)
			{
				hasLaterReward = true; dropType = boxState.boxDropTypeBronze; dropID = boxState.boxDropIDBronze; dropNum = boxState.boxDropNumBronze;
			}
			break;
		case BoxType.Silver:
			if(boxState.HasLaterRewardSilver)
			{
				hasLaterReward = true; dropType = boxState.boxDropTypeSilver; dropID = boxState.boxDropIDSilver; dropNum = boxState.boxDropNumSilver;
			}
			break;
		case BoxType.Gold:
			if(boxState.HasLaterRewardGold)
			{
				hasLaterReward = true; dropType = boxState.boxDropTypeGold;   dropID = boxState.boxDropIDGold;   dropNum = boxState.boxDropNumGold;
			}
			break;
		}
		
		if(hasLaterReward == false)
		{
			// Below is the new item drop.
			bool veryRareOwned = BoxLoader.IsBoxDropOwend(boxData.boxType,BoxDropLevel.VeryRare);
			bool rareOwned     = BoxLoader.IsBoxDropOwend(boxData.boxType,BoxDropLevel.Rare);

            // Each probability is a band width, not a cumulative value. A level already owned for
            // this box type gets width zero, and its share goes to Uncommon and Common.
            float veryRareProbability;
            float rareProbability;
		    float uncommonProbability;

            if (veryRareOwned == false)
            {
                veryRareProbability = 0.04f;

                if (rareOwned == false)
                {
                    rareProbability     = 0.15f;
                    uncommonProbability = 0.25f;
                }
                else
                {
                    rareProbability     = 0.0f;
                    uncommonProbability = 0.30f;
                }
            }
            else
            {
                veryRareProbability = 0.0f;

                if (rareOwned == false)
                {
                    rareProbability     = 0.15f;
                    uncommonProbability = 0.30f;
                }
                else
                {
                    rareProbability     = 0.0f;
                    uncommonProbability = 0.35f;
                }
            }
            
			// With nothing owned the bands end at 0.04, 0.19 and 0.44, so 0.10 gives Rare, 0.30
			// gives Uncommon and 0.60 gives Common. With both levels owned only a value below 0.35
			// gives Uncommon, and since no value is below 0, VeryRare and Rare cannot be picked.
			float randomValue = Random.Range(0.0f,1.0f);
			BoxDropLevel dropLevel;
			if(randomValue < veryRareProbability)			
				dropLevel = BoxDropLevel.VeryRare;
			else if(randomValue < (veryRareProbability + rareProbability))
				dropLevel = BoxDropLevel.Rare; 
			else if(randomValue < (veryRareProbability + rareProbability + uncommonProbability))
				dropLevel = BoxDropLevel.Uncommon; 
			else											
				dropLevel = BoxDropLevel.Common;

			// Fills dropType, dropID and dropNum through the ref arguments.
			BoxLoader.GetBoxDropItem(boxData.boxType,dropLevel,ref dropType,ref dropID,ref dropNum);	
		}
		
		switch(dropType)
		{
		// Clothes, guns and knives are marked owned immediately and are never saved as a pending
		// reward, so the later-reward object is hidden.
		case BoxDropType.Clothes:
			{
				this.objectRewardLater.SetActiveRecursively(false);
				
				sItem1.atlas = AtlasRgba2;
				sItem1.spriteName = MyString.ClothesUIName[ClothesLoader.GetClothesOriDataID(dropID).src_index];
				sItem1.MakePixelPerfect();
				
				lItem1.text = string.Empty;
				lItemName.text = ClothesLoader.GetClothesOriDataID(dropID).name;
				
				ClothesLoader.GetClothesRealtimeData(dropID).own = true;
			}
			break;
		case BoxDropType.Guns:
			{
				objectRewardLater.SetActiveRecursively(false);
				
				sItem1.atlas = AtlasRgba2;
				sItem1.spriteName = MyString.UIShopWeaponName[dropID/11];
				sItem1.MakePixelPerfect();
				
				lItem1.text = string.Empty;
				lItemName.text = GunLoader.GetGunOriData(dropID).name;
				
				GunLoader.GetGunRealtimeData(dropID).own = true;
			}
			break;
		case BoxDropType.Knifes:
			{
				objectRewardLater.SetActiveRecursively(false);
				
				sItem1.atlas = AtlasRgba2;
				sItem1.spriteName = MyString.UIShopWeaponName[dropID + 22];
				sItem1.MakePixelPerfect();
				
				lItem1.text = string.Empty;
				lItemName.text = KnifeLoader.GetKnifeOriData(dropID).name;
				
				KnifeLoader.GetKnifeRealtimeData(dropID).own = true;
			}
			break;
		// Only goods get a count label and can be postponed. This is the only branch that writes a
		// pending reward, so any pending reward reused above comes back through here.
		case BoxDropType.Goods:
			GoodsOriData goodsOriData = GoodsLoader.GetGoodsOriData(dropID);
			
			sItem1.atlas      = AtlasRgba1;
			sItem1.spriteName = MyString.GetDropItemUIName(goodsOriData.dropGoodsType);
			sItem1.MakePixelPerfect();
			
			lItem1.text    = "x" + dropNum.ToString();
			lItemName.text = goodsOriData.name;
			
			// When the goods fit, they are added to the player and this box type's pending flag is
			// cleared, so a reused reward is not granted twice.
			if(GoodsLoader.GetGoodHasEnooughSpace(goodsOriData.dropGoodsType,dropNum))
			{
				objectRewardLater.SetActiveRecursively(false);
				
				MissionCtrl.AddPlayerGoods(goodsOriData.dropGoodsType,dropNum);
				
				switch(boxData.boxType)
				{
				case BoxType.Wooden: boxState.HasLaterRewardWooden = false; break;
				case BoxType.Bronze: boxState.HasLaterRewardBronze = false; break;
				case BoxType.Silver: boxState.HasLaterRewardSilver = false; break;
				case BoxType.Gold:   boxState.HasLaterRewardGold   = false; break;
				}
			}
			else
			{
				// When they don't fit, the reward-now object is hidden and the drop is saved as
				// pending for this box type, to be offered again on the next opening.
				objectRewardNow.SetActiveRecursively(false);
				
				switch(boxData.boxType)
				{
				case BoxType.Wooden:
							boxState.HasLaterRewardWooden = true; 
							boxState.boxDropTypeWooden = dropType;
							boxState.boxDropIDWooden = dropID;
							boxState.boxDropNumWooden = dropNum;
							break;
				case BoxType.Bronze:
							boxState.HasLaterRewardBronze = true; 
							boxState.boxDropTypeBronze = dropType;
							boxState.boxDropIDBronze = dropID;
							boxState.boxDropNumBronze = dropNum;
							break;
				case BoxType.Silver:
							boxState.HasLaterRewardSilver = true; 
							boxState.boxDropTypeSilver = dropType;
							boxState.boxDropIDSilver = dropID;
							boxState.boxDropNumSilver = dropNum;
							break;
				case BoxType.Gold:
							boxState.HasLaterRewardGold = true;
							boxState.boxDropTypeGold = dropType;
							boxState.boxDropIDGold = dropID;
							boxState.boxDropNumGold = dropNum;
							break;
				}
			}
			break;
		}
		
		// Sets the title and description text for each box type; a type outside these four leaves
		// the labels as they were.
		switch(boxData.boxType)
		{
		case BoxType.Wooden: 
			lTitle.text = "木箱"; 
			lDescribe.text = "你在木箱中找到这个:"; 
			break;
		case BoxType.Bronze: 
			lTitle.text = "铜箱"; 
			lDescribe.text = "你在铜箱中找到这个:"; 
			break;
		case BoxType.Silver: 
			lTitle.text = "银箱"; 
			lDescribe.text = "你在银箱中找到这个:"; 
			break;
		case BoxType.Gold:   
			lTitle.text = "金箱";   
			lDescribe.text = "你在金箱中找到这个:"; 
			break;
		}
		// Refreshes the box info panel and the equipment list so new ownership and pending state
		// show at once.
		uiBoxInfo.UpdateState(boxID);
		uiShop.uiEquipmentList.UpdateItemState();
	}
	
	public void EnableButtons()
	{
		buttonOk.isEnabled = true;
		buttonDrop.isEnabled = true;
		buttonLater.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonOk.isEnabled = false;
		buttonDrop.isEnabled = false;
		buttonLater.isEnabled = false;
	}
	
	public void KeyEscapeClicked()
	{}
	
	private void ButtonOnClicked(GameObject button)
	{
		// Ok only closes the panel; whatever pending state UpdateState saved stays in place.
		if(button == buttonOk.gameObject)   
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close,1.0f);

			Hide(false);
		}
		else if(button == buttonDrop.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close,1.0f);

			// Destroy the recording state.
			BoxOriData boxData = BoxLoader.GetBoxOriData(boxID);
			BoxRealtimeData boxState = BoxLoader.GetBoxRealtimeData();
		
			switch(boxData.boxType)
			{
			case BoxType.Wooden: 
				boxState.HasLaterRewardWooden = false; 
				break;
			case BoxType.Bronze: 
				boxState.HasLaterRewardBronze = false; 
				break;
			case BoxType.Silver: 
				boxState.HasLaterRewardSilver = false; 
				break;
			case BoxType.Gold: 
				boxState.HasLaterRewardGold   = false; 
				break;
			}
			uiShop.uiEquipmentList.SetEquipList(ShopWindow.Box);
			Hide(false);
		}
		else if(button == buttonLater.gameObject)
		{
			// Later closes without touching the pending flag, so the saved goods are reused the
			// next time a box of this type is opened.
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close,1.0f);

			uiShop.uiEquipmentList.SetEquipList(ShopWindow.Box);
			Hide(false);
		}
	}
	
}
