/// <summary>
/// A boss row has exactly the animal row's columns and adds none.
/// </summary>
public class EnemyOgreBossOriData : AnimalOriData
{
}
