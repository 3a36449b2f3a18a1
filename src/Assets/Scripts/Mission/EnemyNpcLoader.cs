/*
 * Loads enemy NPC rows into a static table keyed by ID plus an ID list in file order, which
 * GetNPCenemyKindIDs hands out.
 */
using System.Collections.Generic;

public class EnemyNpcLoader
{
	static List<int> listID = new List<int>();
	static Dictionary<int, EnemyNpcOriData> datas = new Dictionary<int, EnemyNpcOriData>();

	public static void LoadData()
	{
		listID.Clear();
		datas.Clear();
		foreach (EnemyNpcOriData ori in ParseData.Load<EnemyNpcOriData>(MyString.EnemyNpcDir))
		{
			datas.Add(ori.ID, ori);
			listID.Add(ori.ID);
		}
	}

	/// <summary>
	/// Returns the loader's own list rather than a copy, and the next LoadData clears that same
	/// list.
	/// </summary>
	public static List<int> GetNPCenemyKindIDs()
	{
		return listID;
	}

	public static EnemyNpcOriData GetEnemyNpcOriData(int ID)
	{
		return datas[ID];
	}

	/// <summary>
	/// Same lookup as GetEnemyNpcOriData; an ID that was not loaded throws KeyNotFoundException.
	/// </summary>
	public static EnemyNpcOriData GetNPCenemyOriData(int ID)
	{
		return datas[ID];
	}
}
