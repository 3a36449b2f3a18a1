/*
 * Loads the gun table and each gun kind's saved state, and serves both by ID. Every row goes into
 * datas; only level-0 rows become kinds in listGunID and get a GunRealtimeData, read from the save
 * or seeded from the row's own and bullet_num. Level rows are found by adding the saved level to
 * the kind ID. SaveGunRealTimeData writes every kind's state back as JSON.
 */
using System.Collections.Generic;
using LitJson;

public class GunLoader
{
	static List<int> listGunID = new List<int>();
	static Dictionary<int, GunOriData> datas = new Dictionary<int, GunOriData>();
	static Dictionary<int, GunRealtimeData> realDatas = new Dictionary<int, GunRealtimeData>();

	// a gun's levels 0..10 are the rows ID+0 .. ID+10
	public static void LoadData()
	{
		listGunID.Clear();
		datas.Clear();
		realDatas.Clear();
		foreach (GunOriData ori in ParseData.Load<GunOriData>(MyString.GunsDir))
		{
			// Dictionary.Add throws ArgumentException on a duplicate ID, so every row, level rows
			// included, needs a unique ID.
			datas.Add(ori.ID, ori);
			// Upgrade rows are kept only for lookup; they get no entry of their own in listGunID
			// or realDatas.
			if (ori.gun_level > 0)
				continue;
			listGunID.Add(ori.ID);
			string json = string.Empty;
			GameDataSave.ReadGunRealTimeData(ori.ID, ref json);
			// No saved record: the kind starts from the table's ownership and a full clip of
			// bullet_num rounds.
			if (json == string.Empty)
				realDatas.Add(ori.ID, new GunRealtimeData { own = ori.own, bulletsNum = ori.bullet_num });
			else
				realDatas.Add(ori.ID, JsonMapper.ToObject<GunRealtimeData>(json));
		}
	}

	public static List<int> GetGunKindIDs()
	{
		// Returns the loader's own list, so a caller that changes it changes the kind list the
		// loader and HasBuyedGoodWeapon use.
		return listGunID;
	}

	public static GunOriData GetGunOriData(int ID)
	{
		return datas[ID];
	}

	public static GunRealtimeData GetGunRealtimeData(int ID)
	{
		return realDatas[ID];
	}

	public static GunOriData GetOwnedGunLevelData(int ID)
	{
		// Example: kind 100 with currentLevel 3 reads row 103. A level whose row is missing throws
		// KeyNotFoundException.
		return datas[ID + realDatas[ID].currentLevel];
	}

	public static GunOriData GetOwnedGunLevelData(int ID, int level)
	{
		return datas[ID + level];
	}

	// owns a gun that costs at least this gold or these gems
	public static bool HasBuyedGoodWeapon(int gold, int gem)
	{
		foreach (int ID in listGunID)
		{
			// Compares the level-0 row's prices. Example with gold 500 and gem 50: an owned gun
			// priced 600 gold and 0 gems counts, because either price alone is enough.
			if (realDatas[ID].own && (datas[ID].price_gold >= gold || datas[ID].price_gem >= gem))
				return true;
		}
		return false;
	}

	public static void SaveGunRealTimeData()
	{
		foreach (KeyValuePair<int, GunRealtimeData> pair in realDatas)
		{
			string json = JsonMapper.ToJson(pair.Value);
			GameDataSave.SaveGunRealTimeData(pair.Key, ref json);
		}
	}
}
