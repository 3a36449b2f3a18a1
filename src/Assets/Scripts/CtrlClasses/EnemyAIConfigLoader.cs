public class EnemyAIConfigLoader
{
	// an animal takes its kind's row of the animal table (radius around its spawn point, drops, blood and attack); people keep to their spot
	public static void InitNonTaskingAnimal(MonsterAIConfigData config, int ID, AnimalType animalType)
	{
		ModelBonesType type = ModelTypeConvert.ConvertAnimal2ModelBoneType(animalType);
		if (type >= ModelBonesType.Deer && type <= ModelBonesType.Cheetah)
		{
			config.animalOriData = AnimalLoader.GetAnimalOriData(animalType);
			config.spawnPointData.radiusRange = config.animalOriData.radius_range;
			config.dropItemID = config.animalOriData.item_drop;
		}
	}
}
