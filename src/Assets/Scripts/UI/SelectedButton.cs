// 确认框的选择
public enum SelectedButton
{
	/// <summary>
	/// Yes is value 0, so it is the default choice.
	/// </summary>
	Yes,
	No
}
