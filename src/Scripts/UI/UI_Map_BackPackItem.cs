/*
 * Show stores the parent panel and goods type and fills the row from GoodsLoader, so it must run
 * before any click; a click then either uses a blood vial here or opens the parent's sell or
 * expand panel for that type. Using a vial changes the player's HP, the saved vial count, the
 * mission's used-blood flag and the HUD, then shows the row again.
 */
using UnityEngine;

// 背包中的一格物品：图标、名称、数量，血瓶可使用，物品可出售、可扩容
public class UI_Map_BackPackItem : MonoBehaviour {
	public UISprite spriteItem;
	public UILabel labelName;
	public UILabel labelNum;
	public GameObject objectButtonUse;
	public UIButton buttonSell;
	public UIButton buttonExpand;

	private UI_Map_BackPackCtrl uiParent;
	private DropGoodsType goodType;

	void Start ()
	{
		// All three buttons share one handler, which tells them apart by the clicked object.
		UIEventListener.Get(objectButtonUse).onClick = new UIEventListener.VoidDelegate(ButtonOnClicked);
		UIEventListener.Get(buttonSell.gameObject).onClick = new UIEventListener.VoidDelegate(ButtonOnClicked);
		UIEventListener.Get(buttonExpand.gameObject).onClick = new UIEventListener.VoidDelegate(ButtonOnClicked);
	}

	public void Show(UI_Map_BackPackCtrl parent, DropGoodsType type)
	{
		uiParent = parent;
		goodType = type;
		spriteItem.spriteName = MyString.GetDropItemUIName(type);
		labelName.text = GoodsLoader.GetGoodsOriData(type).name;
		labelNum.text = "x" + GoodsLoader.GetDropGoodNumber(type);
		objectButtonUse.SetActiveRecursively(IsBlood());
		// Relies on the DropGoodsType order: every type declared up to RifleAmmo gets the expand
		// button.
		buttonExpand.gameObject.SetActiveRecursively(goodType <= DropGoodsType.RifleAmmo); // 只有血瓶和子弹有容量可扩
	}

	bool IsBlood()
	{
		return goodType == DropGoodsType.BloodVial || goodType == DropGoodsType.BigBloodVial;
	}

	// 使用血瓶恢复生命
	void UseBlood()
	{
		bool isBigBlood = goodType == DropGoodsType.BigBloodVial;
		// With no vial left nothing is healed, played or counted.
		if (GoodsLoader.GetDropGoodNumber(goodType) <= 0) {
			return;
		}
		MyPlayerRealtimeData playerData = MyPlayerLoader.GetMyPlayerRealtimeData();
		// Healing is capped at max_blood: with 100 max, 80 current and a 50-point vial the result
		// is 100, not 130.
		playerData.current_blood = Mathf.Min(playerData.max_blood, BloodLoader.GetBloodOriData(isBigBlood).recover_blood + playerData.current_blood);
		if (isBigBlood) {
			AudioController.GetInstance().PlaySound(AudioName.ui_use_blood2, 1.0f);
			GameDataSave.MaxBloodCurNum--;
		} else {
			AudioController.GetInstance().PlaySound(AudioName.ui_use_blood1, 1.0f);
			GameDataSave.MinBloodCurNum--;
		}
		if (MissionCtrl.GetInstance() != null) MissionCtrl.GetInstance().m_dMissionSpecialData.SetUsedBlood(true); // 不使用血瓶的额外目标
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateBlood();
		UI_Manage.GetInstance().uiPlayingUICreator.CheckBloodHints();
		Show(uiParent, goodType);
	}

	void ButtonOnClicked(GameObject button)
	{
		if (button == objectButtonUse) {
			UseBlood();
		} else if (button == buttonSell.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
			uiParent.uiPackSell.Show(goodType);
		} else if (button == buttonExpand.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
			uiParent.uiPackExpand.Show(goodType);
		}
	}
}
