/*
 * Loads the non-task non-permanent NPC table into an ID-keyed map plus a list of IDs in load
 * order. GetNPCenemyKindIDs returns that live list, and GetNPCenemyOriData throws for an unknown
 * ID.
 */
using System.Collections.Generic;

public class NonTaskNonPermanentNpcLoader
{
	static List<int> listID = new List<int>();
	static Dictionary<int, NonTaskNonPermanentNpcOriData> datas = new Dictionary<int, NonTaskNonPermanentNpcOriData>();

	public static void LoadData()
	{
		listID.Clear();
		datas.Clear();
		foreach (NonTaskNonPermanentNpcOriData ori in ParseData.Load<NonTaskNonPermanentNpcOriData>(MyString.NonTaskNonPermanentNpcDir))
		{
			datas.Add(ori.ID, ori);
			listID.Add(ori.ID);
		}
	}

	public static List<int> GetNPCenemyKindIDs()
	{
		return listID;
	}

	public static NonTaskNonPermanentNpcOriData GetNPCenemyOriData(int ID)
	{
		return datas[ID];
	}
}
