/// <summary>
/// Look that ModelType.GetNpcData builds from remainders of an ID.
/// </summary>
public class MyColorData
{
	public int style;
	public int hair;
	public int skin_type;
}
