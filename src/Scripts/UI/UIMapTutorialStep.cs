// 地图界面的新手引导步骤
public enum UIMapTutorialStep
{
	/// <summary>
	/// First member, value 0, so an unset field of this type holds Step_ClickUseBlood.
	/// </summary>
	Step_ClickUseBlood,
	Step_ClickBack,
	Step_Recoiver
}
