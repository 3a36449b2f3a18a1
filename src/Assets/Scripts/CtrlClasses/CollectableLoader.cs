/*
 * Loads the collectable table, keeping each row by ID and each ID in load order. Each row is
 * paired with a realtime record read from the save, or a new default one when nothing was saved.
 * SaveCollectableRealTimeData writes every record back as JSON under its ID.
 */
using System.Collections.Generic;
using LitJson;

public class CollectableLoader
{
	static List<int> listCollectableID = new List<int>();
	static Dictionary<int, CollectableOriData> datas = new Dictionary<int, CollectableOriData>();
	static Dictionary<int, CollectableRealtimeData> realDatas = new Dictionary<int, CollectableRealtimeData>();

	public static void LoadData()
	{
		// Clearing all three first lets LoadData run again without Add throwing on IDs already
		// present.
		listCollectableID.Clear();
		datas.Clear();
		realDatas.Clear();
		foreach (CollectableOriData ori in ParseData.Load<CollectableOriData>(MyString.CollectableDir))
		{
			// A repeated ID in the table makes Dictionary.Add throw ArgumentException.
			datas.Add(ori.ID, ori);
			listCollectableID.Add(ori.ID);
			string json = string.Empty;
			// The read fills json through ref; if it stays empty, the next line uses a fresh
			// record with destroy false.
			GameDataSave.ReadCollectableRealTimeData(ori.ID, ref json);
			realDatas.Add(ori.ID, json == string.Empty ? new CollectableRealtimeData() : JsonMapper.ToObject<CollectableRealtimeData>(json));
		}
	}

	public static List<int> GetCollectableKindIDs()
	{
		return listCollectableID;
	}

	public static CollectableOriData GetCollectableOriData(int ID)
	{
		return datas[ID];
	}

	public static CollectableRealtimeData GetCollectableRealtimeData(int ID)
	{
		return realDatas[ID];
	}

	public static void SaveCollectableRealTimeData()
	{
		foreach (KeyValuePair<int, CollectableRealtimeData> pair in realDatas)
		{
			string json = JsonMapper.ToJson(pair.Value);
			GameDataSave.SaveCollectableRealTimeData(pair.Key, ref json);
		}
	}
}
