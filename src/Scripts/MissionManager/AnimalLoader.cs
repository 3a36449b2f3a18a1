/*
 * Static caches of the animal table that LoadData empties and refills row by row, throwing on a
 * repeated ID; lookups need LoadData first. An unknown ID throws KeyNotFoundException, while an
 * unknown type gives null.
 */
using System.Collections.Generic;

public class AnimalLoader
{
	static List<int> listID = new List<int>();
	static Dictionary<int, AnimalOriData> datas = new Dictionary<int, AnimalOriData>();

	public static void LoadData()
	{
		listID.Clear();
		datas.Clear();
		foreach (AnimalOriData ori in ParseData.Load<AnimalOriData>(MyString.AnimalDir))
		{
			datas.Add(ori.ID, ori);
			listID.Add(ori.ID);
		}
	}

	public static AnimalOriData GetAnimalOriData(int ID)
	{
		return datas[ID];
	}

	// 同一种动物只有一行
	public static AnimalOriData GetAnimalOriData(AnimalType type)
	{
		foreach (AnimalOriData ori in datas.Values)
			if (ori.animalType == type)
				return ori;
		return null;
	}
}
