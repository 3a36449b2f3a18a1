/*
 * Seven-day sign-in window. The reward list is loaded once into a static list shared by all
 * instances, and the next reward is chosen by how many days have been claimed so far, wrapping
 * around the list. A claim is allowed once per server day. GetReward grants the goods, gun or
 * knife, records the count and the day, saves, and refreshes the window. Hide refreshes the main
 * menu's marker when the main menu opened this window.
 */
using UnityEngine;
using System.Collections.Generic;

// 七日签到：每个服务器日可领取一次，按已领取天数轮流发放七天的奖励
public class UI_SevenDaily : MonoInstance<UI_SevenDaily>, UIBase
{
	public UI_AnimationCtrl uiAnimationCtrl;
	public UIButton buttonBack;
	public UIButton buttonGet;
	public UISprite spriteToday;
	public UILabel labelToday;
	public UILabel labelDays;

	private static List<DailyBonusOriData> bonusDays;
	private UIWindows whichCallMe;
	private bool hasSetScale = false;

	void Start()
	{
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonGet.gameObject).onClick = ButtonOnClicked;
	}

	public void Show(object param)
	{
		if (bonusDays == null) {
			bonusDays = ParseData.Load<DailyBonusOriData>(MyString.DailyBonusDir);
		}
		if (!hasSetScale) {
			transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		gameObject.SetActiveRecursively(true);
		// param must be a UIWindows value, since the cast fails for any other type.
		whichCallMe = (UIWindows)param;
		EnableButtons();
		UpdateState();
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
	}

	public void Hide(object param)
	{
		DisableButtons();
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		uiAnimationCtrl.Hide(false);
		if (whichCallMe == UIWindows.MainMenu && MonoInstance<UI_MainMenu>.instance != null) {
			MonoInstance<UI_MainMenu>.instance.UpdateSevenBonusPoint();
		}
	}

	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}

	bool CanReward()
	{
		// Both checks are needed: without server time the day cannot be compared, and a saved day
		// equal to the current one means today's reward is already taken.
		return MathfVec.ServeTimeReady() && GameDataSave.DailuBonusRewardDay != MathfVec.GetServeDayTime();
	}

	// 下一个要领取的是第几天（0..6）
	int NextDay()
	{
		// With seven entries and 9 days claimed, 9 % 7 = 2, so the third entry is next.
		return GameDataSave.DailuBonusHasRewardDays % bonusDays.Count;
	}

	void UpdateState()
	{
		bool canReward = CanReward();
		// 今天已领过时显示刚领取的那一天
		int today = canReward ? NextDay() : (NextDay() + bonusDays.Count - 1) % bonusDays.Count;
		DailyBonusOriData bonus = bonusDays[today];
		spriteToday.spriteName = MyString.GetDailyBounsName(bonus.dropType, bonus.ID);
		labelToday.text = MyString.GetDailyBounsNum(bonus.dropType, bonus.ID, bonus.num);
		string days = string.Empty;
		for (int i = 0; i < bonusDays.Count; i++) {
			// Entries before today are marked claimed. Today is marked claimed or claimable
			// depending on canReward, and later entries get no mark.
			string state = i < today || (i == today && !canReward) ? "已领取" : (i == today ? "可领取" : "");
			days += "第" + bonusDays[i].day + "天 " + MyString.GetDailyBounsNum(bonusDays[i].dropType, bonusDays[i].ID, bonusDays[i].num) + " " + state + "\n";
		}
		labelDays.text = days;
		buttonGet.gameObject.SetActiveRecursively(canReward);
	}

	void GetReward()
	{
		// Checked again here so that a tap on a day already claimed grants nothing.
		if (!CanReward()) {
			return;
		}
		DailyBonusOriData bonus = bonusDays[NextDay()];
		switch (bonus.dropType) {
		case BoxDropType.Goods:
			MissionCtrl.AddPlayerGoods(GoodsLoader.GetGoodsOriData(bonus.ID).dropGoodsType, bonus.num);
			break;
		case BoxDropType.Guns:
			GunLoader.GetGunRealtimeData(bonus.ID).own = true;
			break;
		case BoxDropType.Knifes:
			KnifeLoader.GetKnifeRealtimeData(bonus.ID).own = true;
			break;
		}
		// The count and the day are saved together, so CanReward turns false and NextDay moves on
		// to the following entry.
		GameDataSave.DailuBonusHasRewardDays++;
		GameDataSave.DailuBonusRewardDay = MathfVec.GetServeDayTime();
		GameDataSave.SaveDatas();
		AudioController.GetInstance().PlaySound(AudioName.ui_chestopen);
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
		UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni("领取成功：" + labelToday.text, 1.5f);
		UpdateState();
	}

	public void EnableButtons()
	{
		buttonBack.isEnabled = true;
		buttonGet.isEnabled = true;
	}

	public void DisableButtons()
	{
		buttonBack.isEnabled = false;
		buttonGet.isEnabled = false;
	}

	public void KeyEscapeClicked()
	{
		if (buttonBack.gameObject.active) {
			ButtonOnClicked(buttonBack.gameObject);
		}
	}

	void ButtonOnClicked(GameObject button)
	{
		if (button == buttonBack.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_SevenDaily_Hide, null);
		} else if (button == buttonGet.gameObject) {
			GetReward();
		}
	}
}
