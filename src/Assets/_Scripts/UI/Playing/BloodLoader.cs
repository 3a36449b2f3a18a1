/*
 * Loads the vial table into an ID map and an ordered ID list. It works out capacity upgrades by
 * comparing the saved maximum counts in GameDataSave with each vial's expand limits.
 */
using UnityEngine;
using System.Collections.Generic;

public class BloodLoader
{
	static List<int> listBloodID = new List<int>();
	static Dictionary<int, BloodOriData> datas = new Dictionary<int, BloodOriData>();

	// ID 0 the small vial, 1 the big one
	public static void LoadData()
	{
		listBloodID.Clear();
		datas.Clear();
		foreach (BloodOriData ori in ParseData.Load<BloodOriData>(MyString.BloodsDir))
		{
			// Dictionary.Add throws on a duplicate ID in the table.
			datas.Add(ori.ID, ori);
			listBloodID.Add(ori.ID);
		}
	}

	public static List<int> GetBloodKindIDs()
	{
		return listBloodID;
	}

	public static BloodOriData GetBloodOriData(int ID)
	{
		return datas[ID];
	}

	public static BloodOriData GetBloodOriData(bool isBigBlood)
	{
		return datas[isBigBlood ? 1 : 0];
	}

	public static bool CanExpand(bool isBigBlood)
	{
		// True while the saved capacity is still below expand_max.
		return (isBigBlood ? GameDataSave.MaxBloodMaxNum : GameDataSave.MinBloodMaxNum) < GetBloodOriData(isBigBlood).expand_max;
	}

	public static void GetExpandDropItem(bool isBigBlood, ref DropGoodsType needGoodType, ref int needNum, ref int nextExpand)
	{
		BloodOriData ori = GetBloodOriData(isBigBlood);
		needGoodType = ori.expand_goods;
		needNum = ori.expand_num;
		// The next capacity is capped at expand_max; e.g. current 5, step 3 and max 7 give 7.
		nextExpand = Mathf.Min((isBigBlood ? GameDataSave.MaxBloodMaxNum : GameDataSave.MinBloodMaxNum) + ori.expand_step, ori.expand_max);
	}
}
