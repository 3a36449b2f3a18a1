/*
 * Loads non-task NPC rows into a static table keyed by ID and an ID list in file order; both
 * getters read the same table.
 */
using System.Collections.Generic;

public class NonTaskNpcLoader
{
	static List<int> listID = new List<int>();
	static Dictionary<int, NonTaskNpcOriData> datas = new Dictionary<int, NonTaskNpcOriData>();

	public static void LoadData()
	{
		listID.Clear();
		datas.Clear();
		foreach (NonTaskNpcOriData ori in ParseData.Load<NonTaskNpcOriData>(MyString.NonTaskNpcDir))
		{
			datas.Add(ori.ID, ori);
			listID.Add(ori.ID);
		}
	}

	public static NonTaskNpcOriData GetNPCenemyOriData(int ID)
	{
		// Same lookup as GetNonTaskNpcOriData; an ID that was not loaded throws
		// KeyNotFoundException.
		return datas[ID];
	}

	public static NonTaskNpcOriData GetNonTaskNpcOriData(int ID)
	{
		return datas[ID];
	}
}
