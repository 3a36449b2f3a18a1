/*
 * Achievement browser that pages through the loader's achievement IDs one at a time. Each page
 * shows the counter, target, reward and state, and a finished, unclaimed achievement can be
 * claimed for gold and gems. An ID in the saved hasReward set counts as claimed; otherwise the
 * loader decides finished or not. Show picks the starting page and registers the Escape handler.
 * Hide removes that handler and starts the close animation, and AnimationOutFinished deactivates
 * the object.
 */
using UnityEngine;
using System.Collections.Generic;

// 成就：逐个翻看成就的说明、进度和奖励，完成的可以领取奖励
public class UI_Achievement : MonoInstance<UI_Achievement>, UIBase
{
	public UI_AnimationCtrl uiAnimationCtrl;
	public UIButton buttonBack;
	public UIButton buttonLeft;
	public UIButton buttonRight;
	public UIButton buttonClaim;
	public UISprite spriteIcon;
	public UILabel labelDescribe;
	public UILabel labelProgress;
	public UILabel labelReward;
	public UILabel labelState;
	public UILabel labelPage;

	private UIWindows whichCallMe;
	private int curIndex = 0;
	/// <summary>
	/// Scale is forced to one on the first Show only.
	/// </summary>
	private bool hasSetScale = false;

	void Start()
	{
		// All four buttons share one click handler, which tells them apart by their game object.
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonLeft.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonRight.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonClaim.gameObject).onClick = ButtonOnClicked;
	}

	public void Show(object param)
	{
		if (!hasSetScale) {
			transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		gameObject.SetActiveRecursively(true);
		// param must be a boxed UIWindows; null or any other type makes this unboxing cast throw.
		whichCallMe = (UIWindows)param;
		// 先显示可领取的成就
		List<int> IDs = AchievementLoader.GetAchievementKindIDs();
		// Falls back to the first page when nothing is claimable: states NotFinish, CanReward,
		// CanReward open on index 1.
		curIndex = 0;
		for (int i = 0; i < IDs.Count; i++) {
			if (GetState(IDs[i]) == AchievementState.CanReward) {
				curIndex = i;
				break;
			}
		}
		EnableButtons();
		UpdateState();
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		// Show hands AnimationOutFinished to the animation controller along with the style.
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
	}

	public void Hide(object param)
	{
		DisableButtons();
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		uiAnimationCtrl.Hide(false);
		// UpdateAchievementPoint on the main menu runs only when the main menu opened this window
		// and its instance still exists.
		if (whichCallMe == UIWindows.MainMenu && MonoInstance<UI_MainMenu>.instance != null) {
			MonoInstance<UI_MainMenu>.instance.UpdateAchievementPoint();
		}
	}

	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}

	AchievementState GetState(int ID)
	{
		if (AchievementLoader.GetAchievementRealtimeData().hasReward.Contains(ID)) {
			return AchievementState.Complete;
		}
		return AchievementLoader.IsAchievementFinished(ID) ? AchievementState.CanReward : AchievementState.NotFinish;
	}

	int CurID()
	{
		return AchievementLoader.GetAchievementKindIDs()[curIndex];
	}

	void UpdateState()
	{
		int ID = CurID();
		AchievementOriData ori = AchievementLoader.GetAchievementOriData(ID);
		// The row's counter names a field of AchievementRealtimeData read by reflection; a name
		// with no such field makes GetField return null, and GetValue then throws.
		object counter = typeof(AchievementRealtimeData).GetField(ori.counter).GetValue(AchievementLoader.GetAchievementRealtimeData());
		// Progress is capped at the target, so a counter of 12 with num 10 shows 10/10.
		int count = Mathf.Min(System.Convert.ToInt32(counter), ori.num);
		// Icons cycle by page index: with 4 icon names, index 5 uses icon 1.
		spriteIcon.spriteName = MyString.AchievementIcon[curIndex % MyString.AchievementIcon.Length];
		labelDescribe.text = ori.description;
		labelProgress.text = count + "/" + ori.num;
		// Each reward part is left out when zero, so both zero gives an empty label.
		labelReward.text = (ori.reward_gold > 0 ? "金币 x" + ori.reward_gold + " " : "") + (ori.reward_gem > 0 ? "钻石 x" + ori.reward_gem : "");
		labelPage.text = (curIndex + 1) + "/" + AchievementLoader.GetAchievementKindIDs().Count;
		AchievementState state = GetState(ID);
		switch (state) {
		case AchievementState.NotFinish:
			labelState.text = "未完成";
			break;
		case AchievementState.CanReward:
			labelState.text = "可领取";
			break;
		case AchievementState.Complete:
			labelState.text = "已领取";
			break;
		}
		// The claim button is shown only for a claimable achievement.
		buttonClaim.gameObject.SetActiveRecursively(state == AchievementState.CanReward);
	}

	void Claim()
	{
		int ID = CurID();
		// Rechecking the state means a second click after claiming pays nothing.
		if (GetState(ID) != AchievementState.CanReward) {
			return;
		}
		AchievementOriData ori = AchievementLoader.GetAchievementOriData(ID);
		// Marking the ID first makes GetState report Complete from now on, which the closing
		// UpdateState shows.
		AchievementLoader.GetAchievementRealtimeData().hasReward.Add(ID);
		if (ori.reward_gold > 0) {
			GameDataSave.AddGold(ori.reward_gold);
			AudioController.GetInstance().PlaySound(AudioName.get_golds);
		}
		if (ori.reward_gem > 0) {
			GameDataSave.AddGem(ori.reward_gem);
			AudioController.GetInstance().PlaySound(AudioName.get_diamonds);
		}
		// The claimed set is saved after the currency is added, and the money display is refreshed
		// next.
		AchievementLoader.SaveAchievementRealTimeData();
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
		// labelReward still holds this achievement's reward, since UpdateState last filled it for
		// the same page.
		UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni("领取成功：" + labelReward.text, 1.5f);
		UpdateState();
	}

	public void EnableButtons()
	{
		buttonBack.isEnabled = true;
		buttonLeft.isEnabled = true;
		buttonRight.isEnabled = true;
		buttonClaim.isEnabled = true;
	}

	public void DisableButtons()
	{
		buttonBack.isEnabled = false;
		buttonLeft.isEnabled = false;
		buttonRight.isEnabled = false;
		buttonClaim.isEnabled = false;
	}

	public void KeyEscapeClicked()
	{
		// Escape acts like Back only while the Back button object is active.
		if (buttonBack.gameObject.active) {
			ButtonOnClicked(buttonBack.gameObject);
		}
	}

	void ButtonOnClicked(GameObject button)
	{
		int count = AchievementLoader.GetAchievementKindIDs().Count;
		if (button == buttonBack.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Achievement_Hide, null);
		} else if (button == buttonLeft.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_paper);
			// Adding count before subtracting keeps the index non-negative: with 5 achievements,
			// left from page 0 goes to 4.
			curIndex = (curIndex + count - 1) % count;
			UpdateState();
		} else if (button == buttonRight.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_paper);
			// Right wraps the same way, so from 4 of 5 it goes to 0.
			curIndex = (curIndex + 1) % count;
			UpdateState();
		} else if (button == buttonClaim.gameObject) {
			Claim();
		}
	}
}
