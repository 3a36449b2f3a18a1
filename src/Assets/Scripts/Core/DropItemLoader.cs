/*
 * Caches drop-table rows by ID; LoadData clears first so it can run again, but a repeated ID or an
 * unknown lookup throws.
 */
using System.Collections.Generic;

public class DropItemLoader
{
	static Dictionary<int, DropItemOriData> datas = new Dictionary<int, DropItemOriData>();

	public static void LoadData()
	{
		datas.Clear();
		foreach (DropItemOriData ori in ParseData.Load<DropItemOriData>(MyString.DropItemDir))
			datas.Add(ori.ID, ori);
	}

	public static DropItemOriData GetDropItemOriData(int ID)
	{
		return datas[ID];
	}
}
