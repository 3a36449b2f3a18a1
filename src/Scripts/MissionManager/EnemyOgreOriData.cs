/// <summary>
/// An ogre row is an animal row with one more column.
/// </summary>
public class EnemyOgreOriData : AnimalOriData
{
	public float attack_range;
}
