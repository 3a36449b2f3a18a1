/// <summary>
/// UI animation styles; UI_Achievement shows itself with Alpha_Scale.
/// </summary>
public enum UIAnimationType
{
	Alpha,
	Alpha_Scale,
	Position
}
