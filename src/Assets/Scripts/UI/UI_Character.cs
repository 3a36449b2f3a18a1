/*
 * Character gallery window that pages through a fixed list of townspeople, filling the name,
 * description, quote and page counter from MyString. Show resets to the first page, registers the
 * Escape handler with UI_Manage and plays the scale-and-fade entrance. Hide disables the buttons,
 * unregisters Escape and plays the exit, after which AnimationOutFinished deactivates the object.
 * The back button closes the window by sending UMM_Character_Hide to UI_Manage.
 */
using UnityEngine;

// 人物介绍：逐个翻看镇上人物的名字、介绍和台词
public class UI_Character : MonoInstance<UI_Character>, UIBase
{
	public UI_AnimationCtrl uiAnimationCtrl;
	public UIButton buttonBack;
	public UIButton buttonLeft;
	public UIButton buttonRight;
	public UILabel labelName;
	public UILabel labelDescribe;
	public UILabel labelWords;
	public UILabel labelPage;

	/// <summary>
	/// Page order of the gallery. Its length sets the wrap-around range for the arrows and the
	/// total in the page label.
	/// </summary>
	private static AnimalType[] characters = {AnimalType.Sheriff, AnimalType.Shopowner, AnimalType.Pro02, AnimalType.Groom, AnimalType.Cowboy7,
		AnimalType.Blacksmith, AnimalType.Liar, AnimalType.Villager01, AnimalType.Cowboy5, AnimalType.Cowboy2, AnimalType.Cowboy3};
	private int curIndex = 0;
	private bool hasSetScale = false;

	void Start()
	{
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonLeft.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonRight.gameObject).onClick = ButtonOnClicked;
	}

	public void Show(object param)
	{
		if (!hasSetScale) {
			transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		gameObject.SetActiveRecursively(true);
		curIndex = 0;
		UpdateState();
		EnableButtons();
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
	}

	public void Hide(object param)
	{
		DisableButtons();
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		uiAnimationCtrl.Hide(false);
	}

	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}

	void UpdateState()
	{
		AnimalType type = characters[curIndex];
		labelName.text = MyString.GetUICharacterName(type);
		labelDescribe.text = MyString.GetUICharacterDescribe(type);
		labelWords.text = MyString.GetUICharacterWords(type);
		labelPage.text = (curIndex + 1) + "/" + characters.Length;
	}

	public void EnableButtons()
	{
		buttonBack.isEnabled = true;
		buttonLeft.isEnabled = true;
		buttonRight.isEnabled = true;
	}

	public void DisableButtons()
	{
		buttonBack.isEnabled = false;
		buttonLeft.isEnabled = false;
		buttonRight.isEnabled = false;
	}

	public void KeyEscapeClicked()
	{
		// Escape acts only while the back button's object is active, and goes through the same
		// click path as a tap.
		if (buttonBack.gameObject.active) {
			ButtonOnClicked(buttonBack.gameObject);
		}
	}

	void ButtonOnClicked(GameObject button)
	{
		if (button == buttonBack.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Character_Hide, null);
		} else if (button == buttonLeft.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_paper);
			// Adding Length before the modulo keeps the index non-negative: with 11 entries, going
			// left from 0 gives (0 + 11 - 1) % 11 = 10, the last page.
			curIndex = (curIndex + characters.Length - 1) % characters.Length;
			UpdateState();
		} else if (button == buttonRight.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_paper);
			// Going right from the last page, 10, wraps to (10 + 1) % 11 = 0.
			curIndex = (curIndex + 1) % characters.Length;
			UpdateState();
		}
	}
}
