/*
 * Loads the player's starting table row and saved state and serves them to the rest of the game. A
 * saved JSON record replaces the defaults entirely; without one, a new record copies the equipment
 * IDs and blood from the table. SaveMyPlayerRealtimeData writes the whole record back as JSON.
 */
using LitJson;

public class MyPlayerLoader
{
	static MyPlayerOriData oriData;
	static MyPlayerRealtimeData realData;

	// a new player wears and holds what the table gives
	public static void LoadData()
	{
		// Only the first row of the table is used; an empty table throws here.
		oriData = ParseData.Load<MyPlayerOriData>(MyString.MyPlayerDir)[0];
		string json = string.Empty;
		GameDataSave.ReadMyPlayerRealTimeData(ref json);
		if (json != string.Empty)
		{
			realData = JsonMapper.ToObject<MyPlayerRealtimeData>(json);
			return;
		}
		realData = new MyPlayerRealtimeData();
		realData.head_ID = oriData.head_ID;
		realData.body_ID = oriData.body_ID;
		realData.pant_ID = oriData.pant_ID;
		realData.horse_ID = oriData.horse_ID;
		// The starting gun fills both the current gun and the pistol slot, while long_gun_ID
		// starts at -1.
		realData.isUsingGun = true;
		realData.gun_kind_ID = oriData.gun_ID;
		realData.pistol_ID = oriData.gun_ID;
		realData.long_gun_ID = -1;
		realData.knife_ID = oriData.knife_ID;
		realData.max_blood = oriData.blood;
		// A new player starts at full blood.
		realData.current_blood = oriData.blood;
	}

	public static MyPlayerOriData GetMyPlayerOriData()
	{
		return oriData;
	}

	public static MyPlayerRealtimeData GetMyPlayerRealtimeData()
	{
		return realData;
	}

	public static void SaveMyPlayerRealtimeData()
	{
		string json = JsonMapper.ToJson(realData);
		GameDataSave.SaveMyPlayerRealTimeData(ref json);
	}
}
