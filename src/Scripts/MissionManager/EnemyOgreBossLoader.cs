/*
 * Caches the ogre boss rows by ID once LoadData has run; reloading clears first, and a repeated or
 * unknown ID throws.
 */
using System.Collections.Generic;

public class EnemyOgreBossLoader
{
	static List<int> listID = new List<int>();
	static Dictionary<int, EnemyOgreBossOriData> datas = new Dictionary<int, EnemyOgreBossOriData>();

	public static void LoadData()
	{
		listID.Clear();
		datas.Clear();
		foreach (EnemyOgreBossOriData ori in ParseData.Load<EnemyOgreBossOriData>(MyString.EnemyOgreBossDir))
		{
			datas.Add(ori.ID, ori);
			listID.Add(ori.ID);
		}
	}

	public static EnemyOgreBossOriData GetOgreBossOriData(int ID)
	{
		return datas[ID];
	}
}
