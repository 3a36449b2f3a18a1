public class EnemyAIConfigLoader
{
	// a non-tasking animal roams within its table's radius around its spawn point
	public static void InitNonTaskingAnimal(MonsterAIConfigData config, int ID, AnimalType animalType)
	{
		config.spawnPointData.radiusRange = AnimalLoader.GetAnimalOriData(ID).radius_range;
	}
}
