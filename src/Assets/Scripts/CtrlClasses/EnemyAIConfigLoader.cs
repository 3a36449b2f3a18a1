public class EnemyAIConfigLoader
{
	// a non-tasking animal roams within its table's radius around its spawn point; people keep to their spot
	public static void InitNonTaskingAnimal(MonsterAIConfigData config, int ID, AnimalType animalType)
	{
		ModelBonesType type = ModelTypeConvert.ConvertAnimal2ModelBoneType(animalType);
		if (type >= ModelBonesType.Deer && type <= ModelBonesType.Cheetah)
		{
			config.spawnPointData.radiusRange = AnimalLoader.GetAnimalOriData(ID).radius_range;
			config.dropItemID = AnimalLoader.GetAnimalOriData(ID).item_drop;
		}
	}
}
