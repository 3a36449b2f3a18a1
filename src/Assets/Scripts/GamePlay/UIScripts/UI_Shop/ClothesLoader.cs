/*
 * Loads clothing rows into a static table and pairs each one with its saved ownership record. The
 * worn head, body and pants form a suit when their src_index values line up, and only then does
 * the head row's bonus go into a PropertyAdd. LoadData must run before any lookup.
 * SaveClothesRealTimeData writes every ownership record back as JSON under its clothing ID.
 */
using System.Collections.Generic;
using LitJson;

public class ClothesLoader
{
	static List<int> listClothesID = new List<int>();
	static Dictionary<int, ClothesOriData> datas = new Dictionary<int, ClothesOriData>();
	static Dictionary<int, ClothesRealtimeData> realDatas = new Dictionary<int, ClothesRealtimeData>();

	// rows go head, body, pants, head, body, pants ...
	public static void LoadData()
	{
		listClothesID.Clear();
		datas.Clear();
		realDatas.Clear();
		foreach (ClothesOriData ori in ParseData.Load<ClothesOriData>(MyString.ClothesDir))
		{
			datas.Add(ori.ID, ori);
			listClothesID.Add(ori.ID);
			string json = string.Empty;
			GameDataSave.ReadClothesRealTimeData(ori.ID, ref json);
			// With no saved JSON, ownership starts from the row's own field; otherwise the saved
			// record wins.
			if (json == string.Empty)
				realDatas.Add(ori.ID, new ClothesRealtimeData { own = ori.own });
			else
				realDatas.Add(ori.ID, JsonMapper.ToObject<ClothesRealtimeData>(json));
		}
	}

	public static List<int> GetClothesKindIDs()
	{
		return listClothesID;
	}

	public static ClothesOriData GetClothesOriDataID(int ID)
	{
		return datas[ID];
	}

	public static ClothesRealtimeData GetClothesRealtimeData(int ID)
	{
		return realDatas[ID];
	}

	// head, body and pants of the same set (src_index 1..8 of each part)
	public static bool IsSuit(int headID, int bodyID, int pantID)
	{
		// Parts match when src_index agrees modulo 8: 3, 11 and 19 all give 3, so together they
		// count as one suit.
		int suit = datas[headID].src_index % 8;
		return datas[bodyID].src_index % 8 == suit && datas[pantID].src_index % 8 == suit;
	}

	// the suit's bonus of the clothes the player wears
	public static void AddClothesProperty(PropertyAdd propertyAdd)
	{
		MyPlayerRealtimeData playerData = MyPlayerLoader.GetMyPlayerRealtimeData();
		// Nothing is added unless all three worn parts match, and the bonus then comes from the
		// head row alone.
		if (!IsSuit(playerData.head_ID, playerData.body_ID, playerData.pant_ID))
			return;
		ClothesOriData ori = datas[playerData.head_ID];
		switch (ori.specAddtype)
		{
		case PropertyAddType.HpAdd:
			propertyAdd.HpIncrease += ori.spec_num;
			break;
		case PropertyAddType.GoldUp:
			// spec_num is a percent here, so 15 adds 0.15, while HpAdd adds spec_num unchanged and
			// other bonus kinds add nothing.
			propertyAdd.GetMoreGold += ori.spec_num / 100.0f;
			break;
		case PropertyAddType.MoveUp:
			propertyAdd.MoveSpeedUp += ori.spec_num / 100.0f;
			break;
		}
	}

	public static void SaveClothesRealTimeData()
	{
		foreach (KeyValuePair<int, ClothesRealtimeData> pair in realDatas)
		{
			string json = JsonMapper.ToJson(pair.Value);
			GameDataSave.SaveClothesRealTimeData(pair.Key, ref json);
		}
	}
}
