// 加载进度条的速度
public enum LoadingVecolity
{
	/// <summary>
	/// slow is zero, so an unset speed field defaults to it.
	/// </summary>
	slow,
	normal,
	quick
}
