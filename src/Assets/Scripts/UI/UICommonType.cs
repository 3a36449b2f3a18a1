// UI_Common 的公共部件
public enum UICommonType
{
	/// <summary>
	/// Back is 0, and the six members run up to UICamerRotate at 5.
	/// </summary>
	Back,
	Coin_Gem,
	Blood,
	Loading,
	MyJoystick,
	UICamerRotate
}
