/*
 * One panel for the back button, the gold and gem counts with their plus buttons, and the two
 * blood vial counts with a plus button. Each of the three groups is shown and hidden on its own by
 * UICommonType. Every click goes to ButtonOnClicked, which maps the button to a UICommonButtons
 * value and passes it to the listener stored at the last Show of that group, if there is one.
 * Counts are read from GameDataSave only on Show or when UpdateMoney or UpdateBlood is called.
 */
using UnityEngine;

// 公共部件：返回按钮、金币钻石、血瓶数量及其加号按钮
public class UI_Common_BackMoneyBlood : MonoBehaviour
{
	public delegate void ButtonClickLisener(UICommonButtons button);

	public UIButton buttonBack;
	public UILabel labelGold;
	public UILabel labelGem;
	public UIButton buttonGoldAdd;
	public UIButton buttonGemAdd;
	public UILabel labelMinBlood;
	public UILabel labelMaxBlood;
	public UIButton buttonBloodAdd;

	private ButtonClickLisener backLisener;
	private ButtonClickLisener coinGemLisener;
	private ButtonClickLisener bloodLisener;
	/// <summary>
	/// Tracks whether KeyEscapeClicked is on the UI_Manage escape stack, so repeated Show or Hide
	/// of Back pushes and pops it only once.
	/// </summary>
	private bool backShowing;

	void Start()
	{
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonGoldAdd.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonGemAdd.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonBloodAdd.gameObject).onClick = ButtonOnClicked;
	}

	public void Show(UICommonType type, ButtonClickLisener lisener)
	{
		// Showing any group activates the panel itself, but hiding a group never deactivates it.
		gameObject.active = true;
		switch (type) {
		case UICommonType.Back:
			backLisener = lisener;
			buttonBack.gameObject.SetActiveRecursively(true);
			if (!backShowing) {
				UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
				backShowing = true;
			}
			break;
		case UICommonType.Coin_Gem:
			coinGemLisener = lisener;
			SetActive(true, labelGold.gameObject, labelGem.gameObject, buttonGoldAdd.gameObject, buttonGemAdd.gameObject);
			UpdateMoney();
			break;
		case UICommonType.Blood:
			bloodLisener = lisener;
			SetActive(true, labelMinBlood.gameObject, labelMaxBlood.gameObject, buttonBloodAdd.gameObject);
			UpdateBlood();
			break;
		}
	}

	public void Hide(UICommonType type)
	{
		switch (type) {
		case UICommonType.Back:
			buttonBack.gameObject.SetActiveRecursively(false);
			if (backShowing) {
				UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
				backShowing = false;
			}
			break;
		case UICommonType.Coin_Gem:
			SetActive(false, labelGold.gameObject, labelGem.gameObject, buttonGoldAdd.gameObject, buttonGemAdd.gameObject);
			break;
		case UICommonType.Blood:
			SetActive(false, labelMinBlood.gameObject, labelMaxBlood.gameObject, buttonBloodAdd.gameObject);
			break;
		}
	}

	void SetActive(bool active, params GameObject[] objects)
	{
		for (int i = 0; i < objects.Length; i++) {
			objects[i].SetActiveRecursively(active);
		}
	}

	public void UpdateMoney()
	{
		labelGold.text = GameDataSave.Gold.ToString();
		labelGem.text = GameDataSave.Gem.ToString();
	}

	public void UpdateBlood()
	{
		// Shown as current/maximum, for example 3/5 for three small vials in a pack of five.
		labelMinBlood.text = GameDataSave.MinBloodCurNum + "/" + GameDataSave.MinBloodMaxNum;
		labelMaxBlood.text = GameDataSave.MaxBloodCurNum + "/" + GameDataSave.MaxBloodMaxNum;
	}

	public void EnableButtons()
	{
		buttonBack.isEnabled = true;
		buttonGoldAdd.isEnabled = true;
		buttonGemAdd.isEnabled = true;
		buttonBloodAdd.isEnabled = true;
	}

	public void KeyEscapeClicked()
	{
		// Escape is ignored while the back button is hidden or disabled, matching what a tap could
		// do.
		if (buttonBack.gameObject.active && buttonBack.isEnabled) {
			ButtonOnClicked(buttonBack.gameObject);
		}
	}

	void ButtonOnClicked(GameObject button)
	{
		if (button == buttonBack.gameObject) {
			Call(backLisener, UICommonButtons.Back);
		} else if (button == buttonGoldAdd.gameObject) {
			Call(coinGemLisener, UICommonButtons.GoldAdd);
		} else if (button == buttonGemAdd.gameObject) {
			// The gold and gem plus buttons share one listener and are told apart by the
			// UICommonButtons value.
			Call(coinGemLisener, UICommonButtons.GemAdd);
		} else if (button == buttonBloodAdd.gameObject) {
			Call(bloodLisener, UICommonButtons.BloodAdd);
		}
	}

	void Call(ButtonClickLisener lisener, UICommonButtons button)
	{
		if (lisener != null) {
			lisener(button);
		}
	}
}
