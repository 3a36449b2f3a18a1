/*
 * Loads the box table and the saved box state. The saved state picks one of four items per drop
 * level for each box, and CheckShouldRefresh rerolls those picks once the cool-down has passed on
 * the server clock. GetBoxDropItem reads the picked item from BoxDropLoader's table. Changes stay
 * in memory until SaveBoxRealtimeData writes them back.
 */
using System.Collections.Generic;
using LitJson;

public class BoxLoader
{
    static List<int> listBoxID = new List<int>();
    static Dictionary<int, BoxOriData> datas = new Dictionary<int, BoxOriData>();
    static BoxRealtimeData realData;

    public static void LoadData()
    {
        listBoxID.Clear();
        datas.Clear();
        foreach (BoxOriData ori in ParseData.Load<BoxOriData>(MyString.BoxsDir))
        {
            datas.Add(ori.ID, ori);
            listBoxID.Add(ori.ID);
        }
        string json = string.Empty;
        GameDataSave.ReadBoxRealtimeData(ref json);
        // With no save yet, every pick index and refresh time starts at 0.
        realData = json == string.Empty ? new BoxRealtimeData() : JsonMapper.ToObject<BoxRealtimeData>(json);
    }

    public static List<int> GetBoxKindIDs()
    {
        return listBoxID;
    }

    public static BoxOriData GetBoxOriData(int ID)
    {
        return datas[ID];
    }

    public static BoxRealtimeData GetBoxRealtimeData()
    {
        return realData;
    }

    // refresh the box's items when its cool-down (cd_time hours, server time) has passed
    public static void CheckShouldRefresh(int ID)
    {
        BoxOriData ori = datas[ID];
        // Skipped until the server time is known; e.g. cd_time 8 needs 28800 s since the last
        // refresh.
        if (MathfVec.ServeTimeReady() && MathfVec.GetServeSecondsTime() - realData.GetRefreshTime(ori.boxType) >= ori.cd_time * 3600)
            realData.RefreshBox(ori.boxType);
    }

    // the item the box offers now at this drop level
    public static void GetBoxDropItem(BoxType boxType, BoxDropLevel level, ref BoxDropType dropType, ref int dropID, ref int dropNum)
    {
        BoxDropOriData drop = BoxDropLoader.GetBoxDropOriData((int)boxType * 4 + (int)level);
        // The stored index 0..3 becomes the field suffix 1..4; e.g. index 2 reads item3_id and
        // item3_num.
        int item = realData.GetIndex(boxType, level) + 1;
        dropType = (BoxDropType)typeof(BoxDropOriData).GetField("boxDropType" + item).GetValue(drop);
        dropID = (int)typeof(BoxDropOriData).GetField("item" + item + "_id").GetValue(drop);
        dropNum = (int)typeof(BoxDropOriData).GetField("item" + item + "_num").GetValue(drop);
    }

    public static bool IsBoxDropOwend(BoxType boxType, BoxDropLevel level)
    {
        BoxDropType dropType = BoxDropType.Null;
        int dropID = 0, dropNum = 0;
        GetBoxDropItem(boxType, level, ref dropType, ref dropID, ref dropNum);
        // Only clothes, guns and knives can be owned; any other drop type counts as not owned.
        switch (dropType)
        {
            case BoxDropType.Clothes: return ClothesLoader.GetClothesRealtimeData(dropID).own;
            case BoxDropType.Guns:    return GunLoader.GetGunRealtimeData(dropID).own;
            case BoxDropType.Knifes:  return KnifeLoader.GetKnifeRealtimeData(dropID).own;
        }
        return false;
    }

    public static void SaveBoxRealtimeData()
    {
        string json = JsonMapper.ToJson(realData);
        GameDataSave.SaveBoxRealtimeData(ref json);
    }
}
