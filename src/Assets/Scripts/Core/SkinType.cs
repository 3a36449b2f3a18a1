/// <summary>
/// ModelType names materials after these and later matches them by name.
/// </summary>
public enum SkinType
{
	ST_Body,
	ST_Hair,
	ST_Hat,
}
