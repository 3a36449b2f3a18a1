public class EnemyAIConfigLoader
{
	// an animal takes its kind's row of the animal table (radius around its spawn point, drops, blood and attack);
	// a kill stage's enemy (a person, zombie or ogre) the row of its own table that its non-tasking row names; other people keep to their spot
	public static void InitNonTaskingAnimal(MonsterAIConfigData config, int ID, AnimalType animalType)
	{
		ModelBonesType type = ModelTypeConvert.ConvertAnimal2ModelBoneType(animalType);
		if (type >= ModelBonesType.Deer && type <= ModelBonesType.Cheetah)
			config.animalOriData = AnimalLoader.GetAnimalOriData(animalType);
		else if (NonTaskAnimalLoader.GetNonTaskAnimalKindIDs().Contains(ID) && NonTaskAnimalLoader.GetNonTaskAnimalOriData(ID).animalType == animalType)
			config.animalOriData = GetEnemyOriData(type, NonTaskAnimalLoader.GetNonTaskAnimalOriData(ID).animal_IDs[0]);
		if (config.animalOriData == null)
			return;
		config.spawnPointData.radiusRange = config.animalOriData.radius_range;
		config.dropItemID = config.animalOriData.item_drop;
	}

	static AnimalOriData GetEnemyOriData(ModelBonesType type, int ID)
	{
		switch (type)
		{
		case ModelBonesType.Zombies: return EnemyZombiesLoader.GetZombiesEnemyOriData(ID);
		case ModelBonesType.Ogre: return EnemyOgreLoader.GetOgreOriData(ID);
		case ModelBonesType.OgreBoss: return EnemyOgreBossLoader.GetOgreBossOriData(ID);
		case ModelBonesType.NPC: return EnemyNpcLoader.GetEnemyNpcOriData(ID);
		}
		return null;
	}
}
