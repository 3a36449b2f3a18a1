/// <summary>
/// Only one value, head_and_gun_look, which is also the enum's default.
/// </summary>
public enum LookType
{
	head_and_gun_look,
}
