/*
 * Keeps the offers loaded from the offer table, their table order in listOfferID, and a live state
 * for each offer. LoadData must run before the getters, which throw for an unknown ID, and a
 * repeated ID in the table makes LoadData throw. BuyedItem changes state that reaches storage only
 * through SaveLimitedOfferRealTimeData.
 */
using System.Collections.Generic;
using LitJson;

public class LimitedOfferLoader
{
    static List<int> listOfferID = new List<int>();
    static Dictionary<int, LimitedOfferOriData> datas = new Dictionary<int, LimitedOfferOriData>();
    static Dictionary<int, LimitedOfferRealtimeData> realDatas = new Dictionary<int, LimitedOfferRealtimeData>();

    // an offer's time (seconds) runs from the first start of the game
    public static void LoadData()
    {
        listOfferID.Clear();
        datas.Clear();
        realDatas.Clear();
        foreach (LimitedOfferOriData ori in ParseData.Load<LimitedOfferOriData>(MyString.LimitedOfferDir))
        {
            datas.Add(ori.ID, ori);
            listOfferID.Add(ori.ID);
            string json = string.Empty;
            GameDataSave.ReadLimitedOfferRealTimeData(ori.ID, ref json);
            // With no saved state, the offer's clock starts now, in native seconds.
            if (json == string.Empty)
                realDatas.Add(ori.ID, new LimitedOfferRealtimeData { StartTime = MathfVec.GetNativeSeconds() });
            else
                realDatas.Add(ori.ID, JsonMapper.ToObject<LimitedOfferRealtimeData>(json));
        }
    }

    public static List<int> GetLimitedOfferKindIDs()
    {
        // Returns the live list, so a caller that changes it changes the loader's order.
        return listOfferID;
    }

    public static LimitedOfferOriData GetLimitedOfferOriDataID(int ID)
    {
        return datas[ID];
    }

    public static LimitedOfferRealtimeData GetLimitedOfferRealtimeData(int ID)
    {
        return realDatas[ID];
    }

    public static bool CanShowSpecialOffer()
    {
        // True while any offer is unbought; false when none are loaded.
        foreach (LimitedOfferRealtimeData realData in realDatas.Values)
        {
            if (!realData.Buyed)
                return true;
        }
        return false;
    }

    // the offer bought (index as the billing ids): its gun, or, if the gun is owned already, the row's gold and gems instead.
    // true if the gun was traded
    public static bool BuyedItem(int index)
    {
        // index is a position in table order, not an offer ID.
        LimitedOfferOriData ori = datas[listOfferID[index]];
        realDatas[ori.ID].Buyed = true;
        GunRealtimeData gun = GunLoader.GetGunRealtimeData(ori.gun_ID);
        // Returns false when the gun is newly granted and true when gold and gems are given
        // instead; Buyed is set either way.
        if (!gun.own)
        {
            gun.own = true;
            return false;
        }
        GameDataSave.AddGold(ori.gold);
        GameDataSave.AddGem(ori.gem);
        return true;
    }

    public static void SaveLimitedOfferRealTimeData()
    {
        foreach (KeyValuePair<int, LimitedOfferRealtimeData> pair in realDatas)
        {
            string json = JsonMapper.ToJson(pair.Value);
            GameDataSave.SaveLimitedOfferRealTimeData(pair.Key, ref json);
        }
    }
}
