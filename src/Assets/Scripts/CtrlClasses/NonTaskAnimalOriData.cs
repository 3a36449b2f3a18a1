using System.Collections.Generic;

/// <summary>
/// One non-task animal row: its kind, prefab, the animal rows it uses, the scene and spot it
/// appears at, its hour window, and a count range.
/// </summary>
public class NonTaskAnimalOriData
{
	public int ID;
	public AnimalType animalType;
	public string prefabClass;
	public List<int> animal_IDs;
	public GameScenes appearScene;
	public ScenePosType appearPosType;
	public bool appearWhenTasking;
	public int min_num;
	public int max_num;
	public float earliest_time_hour;
	public float latest_time_hour;
}
