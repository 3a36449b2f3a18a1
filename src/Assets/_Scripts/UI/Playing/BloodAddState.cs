// 血瓶快捷栏的显示状态
public enum BloodAddState
{
	/// <summary>
	/// As the first member it is the default value of any unset field of this type.
	/// </summary>
	Null,
	ShowSmall,
	ShowBig,
	ShowBuySmall,
	ShowBuyBig
}
