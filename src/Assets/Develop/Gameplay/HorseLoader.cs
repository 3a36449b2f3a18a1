/*
 * Loads the horse table and each horse's saved state and serves both by ID. Unlike the guns table,
 * every row is its own kind with no level rows. A horse without a saved record starts with the
 * table's own flag. SaveHorseRealTimeData writes every horse back as JSON.
 */
using System.Collections.Generic;
using LitJson;

public class HorseLoader
{
	static List<int> listHorseID = new List<int>();
	static Dictionary<int, HorseOriData> datas = new Dictionary<int, HorseOriData>();
	static Dictionary<int, HorseRealtimeData> realDatas = new Dictionary<int, HorseRealtimeData>();

	public static void LoadData()
	{
		listHorseID.Clear();
		datas.Clear();
		realDatas.Clear();
		foreach (HorseOriData ori in ParseData.Load<HorseOriData>(MyString.HorseDir))
		{
			// Duplicate IDs make Dictionary.Add throw, so the table needs unique IDs.
			datas.Add(ori.ID, ori);
			listHorseID.Add(ori.ID);
			string json = string.Empty;
			GameDataSave.ReadHorseRealTimeData(ori.ID, ref json);
			if (json == string.Empty)
				realDatas.Add(ori.ID, new HorseRealtimeData { own = ori.own });
			else
				realDatas.Add(ori.ID, JsonMapper.ToObject<HorseRealtimeData>(json));
		}
	}

	public static List<int> GetHorseKindIDs()
	{
		// The loader's own list is returned, so changes by a caller affect later loads of the
		// list.
		return listHorseID;
	}

	public static HorseOriData GetHorseOriDataID(int ID)
	{
		return datas[ID];
	}

	public static HorseRealtimeData GetHorseRealtimeData(int ID)
	{
		return realDatas[ID];
	}

	public static void SaveHorseRealTimeData()
	{
		foreach (KeyValuePair<int, HorseRealtimeData> pair in realDatas)
		{
			string json = JsonMapper.ToJson(pair.Value);
			GameDataSave.SaveHorseRealTimeData(pair.Key, ref json);
		}
	}
}
