/*
 * Tutorial hint layer that keeps the current step and shows its text. Menu steps take their text
 * from GetWords, and battle steps index into the playingWords table. Showing FinishedAll hides the
 * layer. A battle hint first sets the step to Null, so GetCurStep then reports no menu step.
 */
using UnityEngine;

// 新手引导的提示层：当前步骤及其提示文字
public class UI_Tutorial : MonoBehaviour
{
	public UILabel labelWords;

	private TutorialStep curStep = TutorialStep.Null;

	public TutorialStep GetCurStep()
	{
		return curStep;
	}

	public void SetTutorialShow(TutorialStep step)
	{
		curStep = step;
		if (step == TutorialStep.FinishedAll) {
			Hide();
			return;
		}
		gameObject.SetActiveRecursively(true);
		labelWords.text = GetWords(step);
	}

	// 战斗教程（UIPlayingTutorialStep）每一步的提示，由翻译表显示
	static readonly string[] playingWords = {
		"Welcome to the west world.\r\nThere's something you need to know to survive in here.\r\nGet to the target location.\r\n",
		"Shoot the enemy",
		"You're out of ammo.\r\nGo and buy a shotgun!",
		"Kill the enemy",
		"Go check what he drops.",
		"Luckily, it's a blood vial.",
		"Use the blood vial to recover.",
		"Of course, you need a ride in the west\r.",
		"Follow the map and get to the town\r.",
		"This is the west\r.",
		"You're not new here I believe.", // 走向城镇时接着的几句
		"But do you remember how you got here?\r",
		"And what are you looking for?\r"
	};

	public void SetTutorialShow(UIPlayingTutorialStep step, int line = 0)
	{
		// Going through the menu path activates the layer. Null has no menu text, so the label is
		// overwritten on the next line.
		SetTutorialShow(TutorialStep.Null);
		labelWords.text = playingWords[(int)step + line];
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}

	// 暂时隐藏提示文字（如弹出其他窗口时）
	public void HideAllWordsTemp()
	{
		labelWords.gameObject.SetActiveRecursively(false);
	}

	public void RecoverWordsList()
	{
		labelWords.gameObject.SetActiveRecursively(true);
	}

	string GetWords(TutorialStep step)
	{
		switch (step) {
		case TutorialStep.MainMenuStart:
			return "点击开始游戏";
		case TutorialStep.MapItem0_Expand:
		case TutorialStep.MapItem1_Expand:
		case TutorialStep.MapItem2_Expand:
		case TutorialStep.MapItem3_Expand:
		case TutorialStep.MapItem4_Expand:
			return "这里是你的背包物品，点击任意处继续";
		case TutorialStep.UpgradWeapon:
			return "使用配件可以升级你的武器";
		case TutorialStep.ClickSideMission:
			return "完成过的任务可以在这里重玩";
		case TutorialStep.MissionFailedCloseGiveUp:
			return "关闭窗口，再次挑战任务";
		case TutorialStep.MissionFailedBuyWeapon:
			return "去商店购买更好的武器吧";
		default:
			return string.Empty;
		}
	}
}
