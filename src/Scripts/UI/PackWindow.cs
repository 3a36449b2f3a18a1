// 背包的分页
public enum PackWindow
{
	/// <summary>
	/// Null comes first, so an unset PackWindow field defaults to Null.
	/// </summary>
	Null,
	Blood,
	Bullet,
	GunPart,
	AniSkin
}
