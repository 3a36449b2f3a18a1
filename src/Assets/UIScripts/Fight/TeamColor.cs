/// <summary>
/// Names the two dart sides; DartCtrl starts each round with Red.
/// </summary>
public enum TeamColor
{
	Red,
	Blue,
}
