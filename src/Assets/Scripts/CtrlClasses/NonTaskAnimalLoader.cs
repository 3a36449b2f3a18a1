/*
 * Loads the non-task animal table, keeping rows by ID and the IDs in load order.
 * GetNonTaskAnimalKindIDs returns the live cached list, so a later LoadData clears and refills
 * that same list.
 */
using System.Collections.Generic;

public class NonTaskAnimalLoader
{
	static List<int> listID = new List<int>();
	static Dictionary<int, NonTaskAnimalOriData> datas = new Dictionary<int, NonTaskAnimalOriData>();

	public static void LoadData()
	{
		listID.Clear();
		datas.Clear();
		foreach (NonTaskAnimalOriData ori in ParseData.Load<NonTaskAnimalOriData>(MyString.NonTaskAnimalsDir))
		{
			datas.Add(ori.ID, ori);
			listID.Add(ori.ID);
		}
	}

	public static List<int> GetNonTaskAnimalKindIDs()
	{
		return listID;
	}

	public static NonTaskAnimalOriData GetNonTaskAnimalOriData(int ID)
	{
		return datas[ID];
	}
}
