/*
 * Caches the ogre rows by ID once LoadData has run; reloading starts from empty, and a repeated or
 * unknown ID throws.
 */
using System.Collections.Generic;

public class EnemyOgreLoader
{
	static List<int> listID = new List<int>();
	static Dictionary<int, EnemyOgreOriData> datas = new Dictionary<int, EnemyOgreOriData>();

	public static void LoadData()
	{
		listID.Clear();
		datas.Clear();
		foreach (EnemyOgreOriData ori in ParseData.Load<EnemyOgreOriData>(MyString.EnemyOgreDir))
		{
			datas.Add(ori.ID, ori);
			listID.Add(ori.ID);
		}
	}

	public static EnemyOgreOriData GetOgreOriData(int ID)
	{
		return datas[ID];
	}
}
