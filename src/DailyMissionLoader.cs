/*
 * Loads the daily-mission definitions and the saved progress for today, rolls a fresh set of
 * missions when the day changes, and measures progress through a counter field named by each
 * definition. LoadData must run first, because every other call reads datas or realData and it
 * fills both. Changes to realData stay in memory until SaveDailyMissionRealTimeData writes them
 * out.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class DailyMissionLoader
{
	/// <summary>
	/// Missions picked per day; the pick loop needs at least this many loaded IDs.
	/// </summary>
	static int NUM = 3;

	static List<int> listDailyMissionID = new List<int>();
	static Dictionary<int, DailyMissionOriData> datas = new Dictionary<int, DailyMissionOriData>();
	static DailyMissionRealtimeData realData;

	// set by IsDailyMissionFinished, for its progress bar
	public static float progress;
	public static string labelProgress = string.Empty;

	public static void LoadData()
	{
		listDailyMissionID.Clear();
		datas.Clear();
		foreach (DailyMissionOriData ori in ParseData.Load<DailyMissionOriData>(MyString.DailyMissionsDir))
		{
			// A duplicate ID throws from Dictionary.Add.
			datas.Add(ori.ID, ori);
			listDailyMissionID.Add(ori.ID);
		}
		string json = string.Empty;
		GameDataSave.ReadDailyMissionData(ref json);
		// An empty saved string gives a fresh object whose day is 0, and the next read compares
		// that with today.
		realData = json == string.Empty ? new DailyMissionRealtimeData() : JsonMapper.ToObject<DailyMissionRealtimeData>(json);
	}

	public static DailyMissionOriData GetDailyMissionOriData(int ID)
	{
		return datas[ID];
	}

	// a new day: NUM missions picked at random, counters from 0
	public static DailyMissionRealtimeData GetDailyMissionRealtimeData()
	{
		// Any mismatch, earlier or later, drops every counter and every reward flag.
		if (realData.day != MathfVec.GetNativeDayTime())
		{
			realData = new DailyMissionRealtimeData();
			realData.day = MathfVec.GetNativeDayTime();
			List<int> IDs = new List<int>(listDailyMissionID);
			// Picks without repeats by removing each chosen ID from the copy. hasReward grows in
			// step with curMissionID, so the two stay index-aligned.
			while (realData.curMissionID.Count < NUM)
			{
				int index = Random.Range(0, IDs.Count);
				realData.curMissionID.Add(IDs[index]);
				realData.hasReward.Add(false);
				IDs.RemoveAt(index);
			}
		}
		return realData;
	}

	public static bool IsDailyMissionFinished(int ID)
	{
		DailyMissionOriData ori = datas[ID];
		// ori.counter must name a public int field of DailyMissionRealtimeData, such as
		// hasPlayDart; otherwise GetField returns null and the call throws.
		int value = (int)typeof(DailyMissionRealtimeData).GetField(ori.counter).GetValue(GetDailyMissionRealtimeData());
		// Example: value 3 with num 5 gives 0.6 and "3/5"; value 7 gives 1 and "5/5".
		progress = Mathf.Clamp01((float)value / ori.num);
		labelProgress = Mathf.Min(value, ori.num) + "/" + ori.num;
		return value >= ori.num;
	}

	public static bool CanRewardDailyMission()
	{
		DailyMissionRealtimeData data = GetDailyMissionRealtimeData();
		for (int i = 0; i < data.curMissionID.Count; ++i)
		{
			if (!data.hasReward[i] && IsDailyMissionFinished(data.curMissionID[i]))
				return true;
		}
		return false;
	}

	public static void SaveDailyMissionRealTimeData()
	{
		string json = JsonMapper.ToJson(realData);
		GameDataSave.SaveDailyMissionData(ref json);
	}
}
