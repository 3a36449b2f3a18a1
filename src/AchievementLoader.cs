/*
 * Loads achievement rows from MyString.AchievementsDir into a dictionary keyed by ID and an ID
 * list in load order, then restores the player's progress counters from saved JSON. All members
 * are static, so LoadData must run before any lookup or check. IsAchievementFinished and
 * GetCanReward compare that progress with each row, and SaveAchievementRealTimeData writes the
 * progress back.
 */
using System.Collections.Generic;
using LitJson;

public class AchievementLoader
{
    static List<int> listAchievementID = new List<int>();
    static Dictionary<int, AchievementOriData> datas = new Dictionary<int, AchievementOriData>();
    static AchievementRealtimeData realData;

    public static void LoadData()
    {
        listAchievementID.Clear();
        datas.Clear();
        foreach (AchievementOriData ori in ParseData.Load<AchievementOriData>(MyString.AchievementsDir))
        {
            // Dictionary.Add throws if two rows share an ID.
            datas.Add(ori.ID, ori);
            listAchievementID.Add(ori.ID);
        }
        string json = string.Empty;
        GameDataSave.ReadAchievementData(ref json);
        // With no saved text, a fresh record is used, so every counter starts at zero and nothing
        // has been rewarded.
        realData = json == string.Empty ? new AchievementRealtimeData() : JsonMapper.ToObject<AchievementRealtimeData>(json);
    }

    public static List<int> GetAchievementKindIDs()
    {
        return listAchievementID;
    }

    public static AchievementOriData GetAchievementOriData(int ID)
    {
        return datas[ID];
    }

    public static AchievementRealtimeData GetAchievementRealtimeData()
    {
        return realData;
    }

    // the counter the achievement names has reached its number
    public static bool IsAchievementFinished(int ID)
    {
        // Reflection reads the AchievementRealtimeData field whose name is stored in the row's
        // counter. A bool such as finish_guide converts to 1 or 0. Example: counter earn_gold, num
        // 1000 and earn_gold 1200 give true.
        object value = typeof(AchievementRealtimeData).GetField(datas[ID].counter).GetValue(realData);
        return System.Convert.ToInt32(value) >= datas[ID].num;
    }

    public static bool GetCanReward()
    {
        foreach (int ID in listAchievementID)
        {
            // Returns true at the first achievement that is finished but absent from hasReward.
            if (!realData.hasReward.Contains(ID) && IsAchievementFinished(ID))
                return true;
        }
        return false;
    }

    public static void SaveAchievementRealTimeData()
    {
        string json = JsonMapper.ToJson(realData);
        GameDataSave.SaveAchievementData(ref json);
    }
}
