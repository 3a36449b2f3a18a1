/// <summary>
/// Four box grades, Wooden through Gold, valued 0 to 3.
/// </summary>
public enum BoxType
{
	Wooden,
	Bronze,
	Silver,
	Gold,
}
