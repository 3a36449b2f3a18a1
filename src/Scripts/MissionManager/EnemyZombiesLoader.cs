/*
 * Caches the zombie rows by ID once LoadData has run; a reload clears first, and looking up an ID
 * missing from the table throws KeyNotFoundException.
 */
using System.Collections.Generic;

public class EnemyZombiesLoader
{
	static List<int> listID = new List<int>();
	static Dictionary<int, EnemyZombiesOriData> datas = new Dictionary<int, EnemyZombiesOriData>();

	public static void LoadData()
	{
		listID.Clear();
		datas.Clear();
		foreach (EnemyZombiesOriData ori in ParseData.Load<EnemyZombiesOriData>(MyString.EnemyZombiesDir))
		{
			datas.Add(ori.ID, ori);
			listID.Add(ori.ID);
		}
	}

	public static EnemyZombiesOriData GetZombiesEnemyOriData(int ID)
	{
		return datas[ID];
	}
}
