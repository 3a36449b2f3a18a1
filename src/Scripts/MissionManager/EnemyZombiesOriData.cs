/// <summary>
/// A zombie row is an animal row with two more columns.
/// </summary>
public class EnemyZombiesOriData : AnimalOriData
{
	public float attack_range;
	public bool isCrawl;
}
