/// <summary>
/// Planes a rotation can keep to; Y is the only member.
/// </summary>
public enum RotatePlane
{
	Y,
}
