/*
 * Loads find stage rows into an ID-keyed map, emptied first so LoadData can run again. Repeated
 * table IDs make Add throw, and an unloaded ID makes the getter throw.
 */
using System.Collections.Generic;

public class MissionFindGoodsLoader
{
    static Dictionary<int, MissionFindGoodsOriData> datas = new Dictionary<int, MissionFindGoodsOriData>();

    public static void LoadData()
    {
        datas.Clear();
        foreach (MissionFindGoodsOriData ori in ParseData.Load<MissionFindGoodsOriData>(MyString.MissionFindGoodsDir))
        {
            datas.Add(ori.ID, ori);
        }
    }

    public static MissionFindGoodsOriData GetMissionFindGoodsOriData(int ID)
    {
        return datas[ID];
    }
}
