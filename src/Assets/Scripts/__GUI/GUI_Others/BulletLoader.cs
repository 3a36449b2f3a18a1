/*
 * Static store of bullet config keyed by ID, plus helpers for pack capacity. LoadData clears and
 * refills the store, so it can be called again. On first install it also seeds the saved ammo and
 * capacity from IDs 0, 1 and 2, which must exist in the config.
 */
using UnityEngine;
using System.Collections.Generic;

public class BulletLoader
{
	static List<int> listBulletID = new List<int>();
	static Dictionary<int, BulletOriData> datas = new Dictionary<int, BulletOriData>();

	// IDs 0 pistol, 1 shotgun, 2 rifle (as BulletType)
	public static void LoadData()
	{
		listBulletID.Clear();
		datas.Clear();
		foreach (BulletOriData ori in ParseData.Load<BulletOriData>(MyString.BulletsDir))
		{
			// A duplicate ID in the config makes Add throw.
			datas.Add(ori.ID, ori);
			listBulletID.Add(ori.ID);
		}
		if (GameDataSave.FirstInstallGame)
		{
			GameDataSave.PistolBullet = datas[0].origin_own;
			GameDataSave.PistolBulletMax = datas[0].origin_max;
			GameDataSave.ShotgunBullet = datas[1].origin_own;
			GameDataSave.ShotgunBulletMax = datas[1].origin_max;
			GameDataSave.RilfeBullet = datas[2].origin_own;
			GameDataSave.RilfeBulletMax = datas[2].origin_max;
		}
	}

	public static List<int> GetBulletKindIDs()
	{
		return listBulletID;
	}

	public static BulletOriData GetBulletOriData(int ID)
	{
		return datas[ID];
	}

	public static BulletOriData GetBulletOriData(BulletType bulletType)
	{
		return datas[(int)bulletType];
	}

	static int GetMaxNum(BulletType bulletType)
	{
		switch (bulletType)
		{
		case BulletType.Pistol:  return GameDataSave.PistolBulletMax;
		case BulletType.Shotgun: return GameDataSave.ShotgunBulletMax;
		// Any type other than Pistol and Shotgun reads the rifle capacity.
		default:                 return GameDataSave.RilfeBulletMax;
		}
	}

	public static bool CanExpand(BulletType bulletType)
	{
		return GetMaxNum(bulletType) < datas[(int)bulletType].expand_max;
	}

	// the goods and number a bigger pack needs, and its capacity
	public static void GetExpandDropItem(BulletType bulletType, ref DropGoodsType needGoodType, ref int needNum, ref int nextExpand)
	{
		BulletOriData ori = datas[(int)bulletType];
		needGoodType = ori.expand_goods;
		needNum = ori.expand_num;
		// Capped at the config maximum: with a current capacity of 60, a step of 30 and a max of
		// 80, the next capacity is 80, not 90.
		nextExpand = Mathf.Min(GetMaxNum(bulletType) + ori.expand_step, ori.expand_max);
	}
}
