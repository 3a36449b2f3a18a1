// 公共部件上的按钮
public enum UICommonButtons
{
	/// <summary>
	/// Back is zero, the default value of an unset field.
	/// </summary>
	Back,
	Gem,
	GemAdd,
	GoldAdd,
	BloodAdd,
	MiniMapPack
}
