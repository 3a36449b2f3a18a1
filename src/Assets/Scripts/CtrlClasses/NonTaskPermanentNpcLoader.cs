/*
 * Loads the permanent non-task NPC table into an ID-keyed map plus a list of IDs in load order.
 * The ID list returned is the cached object itself, and a lookup with an unknown ID throws
 * KeyNotFoundException.
 */
using System.Collections.Generic;

public class NonTaskPermanentNpcLoader
{
	static List<int> listID = new List<int>();
	static Dictionary<int, NonTaskPermanentNpcOriData> datas = new Dictionary<int, NonTaskPermanentNpcOriData>();

	public static void LoadData()
	{
		listID.Clear();
		datas.Clear();
		foreach (NonTaskPermanentNpcOriData ori in ParseData.Load<NonTaskPermanentNpcOriData>(MyString.NonTaskPermanentNpcDir))
		{
			datas.Add(ori.ID, ori);
			listID.Add(ori.ID);
		}
	}

	public static List<int> GetNonTaskPermanentNpcKindIDs()
	{
		return listID;
	}

	public static NonTaskPermanentNpcOriData GetNonTaskPermanentNpcOriData(int ID)
	{
		return datas[ID];
	}
}
