/*
 * Loads the knife table and each knife's saved JSON state into two ID-keyed maps plus an ordered
 * ID list. SaveKnifeRealTimeData writes every knife's state back.
 */
using System.Collections.Generic;
using LitJson;

public class KnifeLoader
{
    static List<int> listKnifeID = new List<int>();
    static Dictionary<int, KnifeOriData> datas = new Dictionary<int, KnifeOriData>();
    static Dictionary<int, KnifeRealtimeData> realDatas = new Dictionary<int, KnifeRealtimeData>();

    public static void LoadData()
    {
        listKnifeID.Clear();
        datas.Clear();
        realDatas.Clear();
        foreach (KnifeOriData ori in ParseData.Load<KnifeOriData>(MyString.KnifesDir))
        {
            datas.Add(ori.ID, ori);
            listKnifeID.Add(ori.ID);
            string json = string.Empty;
            GameDataSave.ReadKnifeRealTimeData(ori.ID, ref json);
            // With no save for this knife, ownership starts from the table row's own value.
            if (json == string.Empty)
                realDatas.Add(ori.ID, new KnifeRealtimeData { own = ori.own });
            else
                realDatas.Add(ori.ID, JsonMapper.ToObject<KnifeRealtimeData>(json));
        }
    }

    public static List<int> GetKnifeKindIDs()
    {
        // Returns the live list, so a caller that changes it changes the loader's list.
        return listKnifeID;
    }

    public static KnifeOriData GetKnifeOriData(int ID)
    {
        return datas[ID];
    }

    public static KnifeRealtimeData GetKnifeRealtimeData(int ID)
    {
        return realDatas[ID];
    }

    public static void SaveKnifeRealTimeData()
    {
        foreach (KeyValuePair<int, KnifeRealtimeData> pair in realDatas)
        {
            string json = JsonMapper.ToJson(pair.Value);
            // Each knife is saved under its own ID as a separate JSON string.
            GameDataSave.SaveKnifeRealTimeData(pair.Key, ref json);
        }
    }
}
